/*
 * Reads end-point records from section code 4, parsing the six tagged fields of a record on its
 * first request and caching the result by index in SectionData.
 */
using System.IO;
using Syrofen.Calculations.Hammer.Support;

namespace Syrofen.Calculations.Hammer.HOFReader
{
    public class EndPointDataFileSection : DynamicFileSection
    {
        #region Constructors
        
        public EndPointDataFileSection(long sectionOffset, BinaryReader binaryReader)
            : base(sectionOffset, binaryReader)
        {
        }
        
        #endregion

        #region Methods

        #region Public Methods

        public IHammerEndPointResultData GetEndPointData(int index)
        {
            // Parses the record on its first request; later calls return the cached object.
            ReadSectionRecord(index);
            return (IHammerEndPointResultData) SectionData[index];
        }

        #endregion

        #region Protected Methods

        protected override void ReadRecord(int recordIndex)
        {
            HammerEndPointResultData record = new HammerEndPointResultData();
            // Each field is preceded by its tag, 1 to 6, in the order WriteEndPointRecord writes
            // them. The tags are compared one by one rather than searched for, so the fields must
            // appear in exactly this order.
            ReadAndCompareByteCode(1);
            record.Pipe = ReadInt32();
            ReadAndCompareByteCode(2);
            record.Node = ReadInt32();
            ReadAndCompareByteCode(3);
            record.InitialHead = ReadFloat();
            ReadAndCompareByteCode(4);
            record.MaxPressure = ReadFloat();
            ReadAndCompareByteCode(5);
            record.MinPressure = ReadFloat();
            ReadAndCompareByteCode(6);
            record.UpsurgeRatio = ReadFloat();
            
            SectionData[recordIndex] = record;
        }
        
        #endregion

        #endregion

        #region Properties

        #region Protected Properties

        /// <summary>
        /// 4 is the section code the writer uses for end-point data.
        /// </summary>
        protected override byte SectionCode
        {
            get
            {
                return 4;
            }
        }

        protected override byte RecordByteCode
        {
            get
            {
                return 1;
            }
        }

        #endregion

        #endregion
    }
}
