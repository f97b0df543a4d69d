/*
 * Reads section 1 as name and value string pairs, storing only the value at the record index.
 */
using System.IO;

namespace Syrofen.Calculations.Hammer.HOFReader
{
	public class SystemDataFileSection : DynamicFileSection
	{
		public SystemDataFileSection(long sectionOffset, BinaryReader binaryReader)
			: base(sectionOffset, binaryReader)
		{}

		public string GetSystemData(HammerSystemItem hammerSystemItem)
		{
			if (!SectionExists)
			{
				// Returns an empty string when the section is absent.
				return string.Empty;
			}

			// The HammerSystemItem value is used directly as the record index, so each enum value
			// must match its record's position in the file.
			int index = (int)hammerSystemItem;
			ReadSectionRecord(index);

			return (string)SectionData[index];
		}

		#region Overrides

		protected override void ReadRecord(int recordIndex)
		{
			ReadAndCompareByteCode(1);
			string name = ReadString();

			ReadAndCompareByteCode(2);
			SectionData[recordIndex] = ReadString();
		}

		protected override byte SectionCode
		{
			get { return 1; }
		}

		protected override byte RecordByteCode
		{
			get { return 1; }
		}

		#endregion
	}
}
