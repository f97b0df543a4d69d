/*
 * Reads section code 100, one record per unit setting. Fields 1 to 4 give the category, unit
 * index, precision and scientific-notation flag.
 */
using System.IO;

namespace Syrofen.Calculations.Hammer.HOFReader
{
	public class UnitDataFileSection : DynamicFileSection
	{
		public UnitDataFileSection(long sectionOffset, BinaryReader binaryReader)
			: base(sectionOffset, binaryReader)
		{}

		public IHammerUnitResultData GetUnitData(int index)
		{
			if (!SectionExists)
			{
				// A missing section yields default settings: precision 0 and scientific notation
				// off.
				return new HammerUnitResultData();
			}

			ReadSectionRecord(index);

			return (IHammerUnitResultData)SectionData[index];
		}

		#region Overrides

		protected override void ReadRecord(int recordIndex)
		{
			HammerUnitResultData resultData = new HammerUnitResultData();

			ReadAndCompareByteCode(1);
			// The category arrives as an Int32 and is cast to HammerUnitCategory.
			resultData.HammerUnitDimension = (HammerUnitCategory)ReadInt32();

			ReadAndCompareByteCode(2);
			resultData.HammerUnitIndex = ReadInt32();

			ReadAndCompareByteCode(3);
			resultData.Precision = ReadInt32();

			ReadAndCompareByteCode(4);
			resultData.UseScientificNotation = ReadBoolean();

			SectionData[recordIndex] = resultData;
		}

		protected override byte SectionCode
		{
			get { return 100; }
		}

		protected override byte RecordByteCode
		{
			get { return 1; }
		}

		#endregion
	}
}
