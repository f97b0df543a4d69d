/*
 * Reads section 2, one record per node, with twelve byte-coded fields read in order 1 to 12:
 * index, label, category, type, elevation, two coordinates, branch pipes, vapour pressure, maximum
 * volume, volume type and code. Each record becomes a HammerNodeResultData stored at its index in
 * SectionData.
 */
using System;
using System.IO;

namespace Syrofen.Calculations.Hammer.HOFReader
{
	public class NodeDataFileSection : DynamicFileSection
	{
		public NodeDataFileSection(long sectionOffset, BinaryReader binaryReader)
			: base(sectionOffset, binaryReader)
		{}

		public IHammerNodeResultData GetNodeData(int index)
		{
			if (!SectionExists)
			{
				// A missing section yields a default node instead of an exception.
				return new HammerNodeResultData();
			}

			ReadSectionRecord(index);

			return (IHammerNodeResultData)SectionData[index];
		}

		#region Overrides

		protected override void ReadRecord(int recordIndex)
		{
			HammerNodeResultData resultData = new HammerNodeResultData();

			ReadAndCompareByteCode(1);
			resultData.Index = ReadInt32();

			ReadAndCompareByteCode(2);
			resultData.Label = ReadString();

			ReadAndCompareByteCode(3);
			resultData.Category = ReadString();

			ReadAndCompareByteCode(4);
			resultData.Type = ReadString();

			ReadAndCompareByteCode(5);
			resultData.Elevation = ReadFloat();

			ReadAndCompareByteCode(6);
			double x = ReadDouble();

			ReadAndCompareByteCode(7);
			double y = ReadDouble();

			// The coordinates are read as doubles, unlike the float fields, and combined into one
			// point.
			resultData.Location = new Syrofen.Support.Support.GeometryPoint(x, y);

			ReadAndCompareByteCode(8);
			resultData.BranchPipes = ReadFloat();

			ReadAndCompareByteCode(9);
			resultData.VapourPressure = ReadFloat();

			ReadAndCompareByteCode(10);
			resultData.MaxVolume = ReadFloat();

			ReadAndCompareByteCode(11);
			// Stored in the file as an Int32 and cast to the enum.
			resultData.VolumeType = (HammerVolumeType)ReadInt32();

			ReadAndCompareByteCode(12);
			resultData.Code = ReadString();

			SectionData[recordIndex] = resultData;
		}

		protected override byte SectionCode
		{
			get { return 2; }
		}

		protected override byte RecordByteCode
		{
			get { return 1; }
		}

		#endregion
	}
}
