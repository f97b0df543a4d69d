/*
 * Reads section 5, where each record is a labelled path followed by nested point blocks marked
 * with code 2. GetPathPointsDataItem reads the parent path first, then the requested point, and
 * returns it from the path object that ReadNestedRecord filled. Each point block carries pipe,
 * distance, elevation, heads, maximum volume and vapour pressure.
 */
using System.IO;

namespace Syrofen.Calculations.Hammer.HOFReader
{
	public class PathResultDataFileSection : NestedDynamicFileSection
	{
		public PathResultDataFileSection(long sectionOffset, BinaryReader binaryReader)
			: base(sectionOffset, binaryReader)
		{}

		public IHammerPathResultData GetPathResultData(int index)
		{
			if (!SectionExists)
			{
				// Returns an empty path with zero points when the section is absent.
				return new HammerPathResultData(this, index, 0);
			}

			ReadSectionRecord(index);

			return (IHammerPathResultData)SectionData[index];
		}

		public IHammerPathPointsResultData GetPathPointsDataItem(int pathIndex, int pointsIndex)
		{
			if (!SectionExists)
			{
				return new HammerPathPointsResultData();
			}

			IHammerPathResultData resultData = GetPathResultData(pathIndex);

			ReadNestedSectionRecord(pathIndex, pointsIndex);

			return resultData.GetPathPointsDataItem(pointsIndex);
		}

		#region Overrides

		protected override void ReadRecord(int recordIndex)
		{
			// Caches nested positions and restores the stream, so the point count is known before
			// the path object is built.
			base.ReadRecord(recordIndex);
			HammerPathResultData resultData = new HammerPathResultData(this, recordIndex, NestedRecordCounts[recordIndex]);

			ReadAndCompareByteCode(1);
			resultData.Label = ReadString();

			SectionData[recordIndex] = resultData;
		}

		protected override void FastSeekRecord()
		{
			// Steps over the label's one-byte field code, then reads the label string only to move
			// past it.
			SeekForwardBy(1);
			ReadString();
		}

		protected override void ReadNestedRecord(int recordIndex, int nestedRecordIndex)
		{
			HammerPathPointsResultData resultData = new HammerPathPointsResultData();

			ReadAndCompareByteCode(1);
			resultData.Pipe = ReadInt32();

			ReadAndCompareByteCode(2);
			int collapses = ReadInt32();

			// Field 10 comes third in the block, so the read order here follows the file, not the
			// code numbers.
			ReadAndCompareByteCode(10);
			resultData.NodeOrPercentDistance = ReadFloat();

			ReadAndCompareByteCode(3);
			resultData.Distance = ReadFloat();

			ReadAndCompareByteCode(4);
			resultData.Elevation = ReadFloat();

			ReadAndCompareByteCode(5);
			resultData.InitialHead = ReadFloat();

			ReadAndCompareByteCode(6);
			resultData.MaxHead = ReadFloat();

			ReadAndCompareByteCode(7);
			resultData.MinHead = ReadFloat();

			ReadAndCompareByteCode(8);
			resultData.MaxVolume = ReadFloat();

			ReadAndCompareByteCode(9);
			resultData.VapourPressure = ReadFloat();

			HammerPathResultData pathResultData = (HammerPathResultData)SectionData[recordIndex];

			// Stored at its nested index inside the path already held in SectionData.
			pathResultData.AddPoint(nestedRecordIndex, resultData);
		}

		protected override byte SectionCode
		{
			get { return 5; }
		}

		protected override byte RecordByteCode
		{
			get { return 1; }
		}

		protected override byte NestedRecordByteCode
		{
			get { return 2; }
		}

		#endregion
	}
}
