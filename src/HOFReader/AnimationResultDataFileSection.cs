/*
 * Reads the animation section (code 8). Each record holds a time value and a nested list of
 * per-point pipe, node, flow, head and volume values. Top-level records are parsed on demand
 * through the base class's record cache. Nested point records are parsed into the parent record
 * they belong to, so that parent has to be read first. When the file has no such section, both
 * getters return placeholder objects and do not touch the stream.
 */
using System.IO;

namespace Syrofen.Calculations.Hammer.HOFReader
{
    public class AnimationResultDataFileSection : NestedDynamicFileSection
    {
        #region Constructors
        
        public AnimationResultDataFileSection(long sectionOffset, BinaryReader binaryReader)
            : base(sectionOffset, binaryReader)
        {
        }

        #endregion

        #region Methods

        #region Public Methods
        
        public IHammerAnimationResultData GetAnimationResultData(int index)
        {
            // A missing section gives a placeholder that claims zero nested points, instead of a
            // record read from the stream.
            if (!SectionExists)
            {
                return new HammerAnimationResultData(this, index, 0);
            }

            ReadSectionRecord(index);
            return (IHammerAnimationResultData) SectionData[index];
        }

        public IHammerPointAnimationResultData GetPointAnimationDataItem(int animationIndex, int pointsIndex)
        {
            if (!SectionExists)
            {
                // Without a section there is nothing to read, so an empty point object is returned
                // for any pair of indexes.
                return new HammerPointAnimationResultData();
            }

            // The parent record is read first because ReadNestedRecord casts
            // SectionData[animationIndex] and adds the point to it, so that entry must already
            // exist.
            IHammerAnimationResultData resultData = GetAnimationResultData(animationIndex);
            ReadNestedSectionRecord(animationIndex, pointsIndex);

            return resultData.GetPointAnimationDataItem(pointsIndex);
        }

        #endregion

        #region Protected Methods

        protected override void ReadRecord(int recordIndex)
        {
            base.ReadRecord(recordIndex);

            // The nested point count is taken from NestedRecordCounts at the same index, so each
            // record knows how many points it can hold.
            HammerAnimationResultData record = new HammerAnimationResultData(this, recordIndex, NestedRecordCounts[recordIndex]);
            // Tag 1 comes before the time value, which matches the writer's animation record,
            // where Time is written under code 1.
            ReadAndCompareByteCode(1);
            record.Time = ReadFloat();
            SectionData[recordIndex] = record;
        }

        protected override void FastSeekRecord()
        {
            SeekForwardBy(6);
        }

        protected override void ReadNestedRecord(int recordIndex, int nestedRecordIndex)
        {
            HammerPointAnimationResultData nestedRecord = new HammerPointAnimationResultData();
            // All five fields are read as one 36-byte block and picked out at fixed offsets, with
            // Volume at offset 32 filling the last four bytes. ReadExactly throws if the stream
            // ends before 36 bytes arrive.
            byte[] allNestedRecordFields = new byte[36]; 
            Stream.ReadExactly(allNestedRecordFields, 0, 36);
            nestedRecord.Pipe = GetInt32FromBytes(allNestedRecordFields, 2);
            nestedRecord.Node = GetSingleFromBytes(allNestedRecordFields, 14);
            nestedRecord.Flow = GetSingleFromBytes(allNestedRecordFields, 20);
            nestedRecord.Head = GetSingleFromBytes(allNestedRecordFields, 26);
            nestedRecord.Volume = GetSingleFromBytes(allNestedRecordFields, 32);

            HammerAnimationResultData record = (HammerAnimationResultData) SectionData[recordIndex];
            // The point is stored inside its parent record under nestedRecordIndex, not in
            // SectionData.
            record.AddPoint(nestedRecordIndex, nestedRecord);
        }

        #endregion

        #endregion

        #region Properties

        #region Protected Properties

        /// <summary>
        /// 8, 1 and 2 are the section, record and point codes that the writer's animation methods
        /// emit.
        /// </summary>
        protected override byte SectionCode
        {
            get
            {
                return 8;
            }
        }

        protected override byte RecordByteCode
        {
            get
            {
                return 1;
            }
        }

        protected override byte NestedRecordByteCode
        {
            get
            {
                return 2;
            }
        }

        #endregion
        
        #endregion
    }
}
