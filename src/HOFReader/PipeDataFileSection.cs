/*
 * Reads section 3, one record per pipe. Fourteen byte-coded fields are read in order 1 to 14 into
 * a HammerPipeResultData stored at the record index.
 */
using System;
using System.IO;

namespace Syrofen.Calculations.Hammer.HOFReader
{
	public class PipeDataFileSection : DynamicFileSection
	{
		public PipeDataFileSection(long sectionOffset, BinaryReader binaryReader)
			: base(sectionOffset, binaryReader)
		{}

		public IHammerPipeResultData GetPipeData(int index)
		{
			if (!SectionExists)
			{
				// A missing section yields a pipe with every numeric value at zero.
				return new HammerPipeResultData();
			}

			ReadSectionRecord(index);

			return (IHammerPipeResultData)SectionData[index];
		}

		#region Overrides

		protected override void ReadRecord(int recordIndex)
		{
			HammerPipeResultData resultData = new HammerPipeResultData();

			ReadAndCompareByteCode(1);
			resultData.Index = ReadInt32();

			ReadAndCompareByteCode(2);
			resultData.Label = ReadString();

			ReadAndCompareByteCode(3);
			// The two node fields are Int32 indexes; the measurements from field 5 on are floats.
			resultData.LowNode = ReadInt32();

			ReadAndCompareByteCode(4);
			resultData.HighNode = ReadInt32();

			ReadAndCompareByteCode(5);
			resultData.Length = ReadFloat();

			ReadAndCompareByteCode(6);
			resultData.Diameter = ReadFloat();

			ReadAndCompareByteCode(7);
			resultData.HWCoeff = ReadFloat();

			ReadAndCompareByteCode(8);
			resultData.SmoothCoeff = ReadFloat();

			ReadAndCompareByteCode(9);
			resultData.WaveSpeed = ReadFloat();

			ReadAndCompareByteCode(10);
			resultData.SubDivs = ReadFloat();

			ReadAndCompareByteCode(11);
			resultData.Velocity = ReadFloat();

			ReadAndCompareByteCode(12);
			// Field 12 is read as a boolean; fields 13 and 14 follow as floats.
			resultData.CheckValve = ReadBoolean();

			ReadAndCompareByteCode(13);
			resultData.WaveSpeedAdjustment = ReadFloat();

			ReadAndCompareByteCode(14);
			resultData.LengthAdjustment = ReadFloat();

			SectionData[recordIndex] = resultData;
		}

		protected override byte SectionCode
		{
			get { return 3; }
		}

		protected override byte RecordByteCode
		{
			get { return 1; }
		}

		#endregion
	}
}
