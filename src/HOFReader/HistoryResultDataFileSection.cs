/*
 * Reads section 6. Each record names a pipe and a node and is followed by a run of nested
 * time-step blocks, each holding time, flow, head and volume. The nested machinery comes from
 * NestedDynamicFileSection; this class supplies the record and block layouts and the way to skip a
 * record header.
 */
using System.IO;

namespace Syrofen.Calculations.Hammer.HOFReader
{
	public class HistoryResultDataFileSection : NestedDynamicFileSection
	{
		public HistoryResultDataFileSection(long sectionOffset, BinaryReader binaryReader)
			: base(sectionOffset, binaryReader)
		{}

		public IHammerHistoryResultData GetHistoryResultData(int index)
		{
			if (!SectionExists)
			{
				// With no section in the file, an empty history with zero time steps is returned
				// instead of an exception.
				return new HammerHistoryResultData(this, index, 0);
			}

			ReadSectionRecord(index);

			return (IHammerHistoryResultData)SectionData[index];
		}

		public IHammerHistoryTimestepResultData GetHistoryTimestepDataItem(int historyIndex, int timeStepIndex)
		{
			if (!SectionExists)
			{
				return new HammerHistoryTimestepResultData();
			}
			// The parent record is read first so that SectionData holds it when ReadNestedRecord
			// casts it and adds the step.
			IHammerHistoryResultData resultData = GetHistoryResultData(historyIndex);

			ReadNestedSectionRecord(historyIndex, timeStepIndex);

			return resultData.GetHistoryTimestepDataItem(timeStepIndex);
		}

		#region Overrides

		protected override void ReadRecord(int recordIndex)
		{
			// The base call caches every nested block position and restores the stream, so
			// NestedRecordCounts is filled before it sizes the result.
			base.ReadRecord(recordIndex);
			HammerHistoryResultData resultData = new HammerHistoryResultData(this, recordIndex, NestedRecordCounts[recordIndex]);

			ReadAndCompareByteCode(1);
			resultData.Pipe = ReadInt32();

			ReadAndCompareByteCode(2);
			resultData.Node = ReadInt32();

			SectionData[recordIndex] = resultData;
		}

		protected override void FastSeekRecord()
		{
			// Skips the record header: two byte codes and two Int32 values, each after its type
			// byte, 12 bytes in all, which keeps the stream on the first nested block.
			SeekForwardBy(3 * 4);
		}

		protected override void ReadNestedRecord(int recordIndex, int nestedRecordIndex)
		{
			HammerHistoryTimestepResultData resultData = new HammerHistoryTimestepResultData();
	
			ReadAndCompareByteCode(1);
			resultData.Time = ReadFloat();

			ReadAndCompareByteCode(2);
			resultData.Flow = ReadFloat();

			ReadAndCompareByteCode(3);
			resultData.Head = ReadFloat();

			ReadAndCompareByteCode(4);
			resultData.Volume = ReadFloat();

			// The parent must already be in SectionData. The step is stored at its nested index
			// inside it.
			HammerHistoryResultData hammerHistoryResultData = (HammerHistoryResultData)SectionData[recordIndex];
			hammerHistoryResultData.AddTimeStep(nestedRecordIndex, resultData);
		}

		protected override byte SectionCode
		{
			get { return 6; }
		}

		protected override byte RecordByteCode
		{
			get { return 1; }
		}

		protected override byte NestedRecordByteCode
		{
			get { return 3; }
		}

		#endregion
	}
}
