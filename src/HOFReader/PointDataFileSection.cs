/*
 * Reads section 7, one record per result point, into a HammerPointResultData. It holds the
 * path-point values it inherits plus extreme flows, velocities and pressures, volumes, collapses
 * and location. The field codes run out of numeric order (1, 2, 23, 15, 3, 16, 4 and so on), so
 * the reads must keep exactly this sequence. Unlike the other sections here, it overrides
 * PostStartBlockDataSize.
 */
using System.IO;

namespace Syrofen.Calculations.Hammer.HOFReader
{
	public class PointDataFileSection : DynamicFileSection
	{
		public PointDataFileSection(long sectionOffset, BinaryReader binaryReader)
			: base(sectionOffset, binaryReader)
		{}

		public IHammerPointResultData GetPointData(int index)
		{
			if (!SectionExists)
			{
				return new HammerPointResultData();
			}

			ReadSectionRecord(index);

			return (IHammerPointResultData)SectionData[index];
		}

		#region Overrides

		protected override void ReadRecord(int recordIndex)
		{
			HammerPointResultData resultData = new HammerPointResultData();

			ReadAndCompareByteCode(1);
			resultData.Pipe = ReadInt32();

			ReadAndCompareByteCode(2);
			int collapses = ReadInt32();

			// Field 23 is the third value in each record, ahead of field 15.
			ReadAndCompareByteCode(23);
			resultData.NodeOrPercentDistance = ReadFloat();

			ReadAndCompareByteCode(15);
			resultData.Distance = ReadFloat();

			ReadAndCompareByteCode(3);
			resultData.Elevation = ReadFloat();

			ReadAndCompareByteCode(16);
			resultData.InitialHead = ReadFloat();

			ReadAndCompareByteCode(4);
			resultData.MaxHead = ReadFloat();

			ReadAndCompareByteCode(5);
			resultData.MinHead = ReadFloat();

			ReadAndCompareByteCode(6);
			resultData.MaxVolume = ReadFloat();

			ReadAndCompareByteCode(7);
			// For example, with VolumeType Vapor and MaxVolume 2.5, MaxVaporVolume becomes 2.5 and
			// MaxAirVolume 0. With a type that is neither Vapor nor Air, both are 0.
			resultData.VolumeType = (HammerVolumeType)ReadInt32();
			// The maximum volume is split by pocket type, as the engine-side point does.
			resultData.MaxVaporVolume = resultData.VolumeType == HammerVolumeType.Vapor ? resultData.MaxVolume : 0;
			resultData.MaxAirVolume = resultData.VolumeType == HammerVolumeType.Air ? resultData.MaxVolume : 0;

			ReadAndCompareByteCode(8);
			resultData.CurrentVolume = ReadFloat();

			ReadAndCompareByteCode(9);
			resultData.Collapses = ReadInt32();

			ReadAndCompareByteCode(10);
			resultData.VapourPressure = ReadFloat();

			ReadAndCompareByteCode(11);
			double x = ReadDouble();

			ReadAndCompareByteCode(12);
			double y = ReadDouble();

			// The two doubles from fields 11 and 12 form the point's location.
			resultData.Location = new Syrofen.Support.Support.GeometryPoint(x, y);

			ReadAndCompareByteCode(13);
			resultData.MaxFlow = ReadFloat();

			ReadAndCompareByteCode(14);
			resultData.MinFlow = ReadFloat();

			ReadAndCompareByteCode(17);
			resultData.MaxVelocity = ReadFloat();

			ReadAndCompareByteCode(18);
			resultData.MinVelocity = ReadFloat();

			ReadAndCompareByteCode(19);
			resultData.MaxPressure = ReadFloat();

			ReadAndCompareByteCode(20);
			resultData.MinPressure = ReadFloat();

			ReadAndCompareByteCode(21);
			resultData.NumberOfPoints = ReadInt32();

			ReadAndCompareByteCode(22);
			resultData.InitialPressure = ReadFloat();

			SectionData[recordIndex] = resultData;
		}

		protected override byte SectionCode
		{
			get { return 7; }
		}

		protected override byte RecordByteCode
		{
			get { return 1; }
		}

		protected override long PostStartBlockDataSize
		{
			get { return 6; }
		}

		#endregion
	}
}
