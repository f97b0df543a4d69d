/*
 * Reads the file header: a raw 32-bit code at the section start, a one-byte output marker after
 * it, and the source file name as the first record.
 */
using System.IO;

namespace Syrofen.Calculations.Hammer.HOFReader
{
	public class HeaderFileSection : FileSectionBase
	{
		public HeaderFileSection(long sectionOffset, BinaryReader binaryReader)
			: base(sectionOffset, binaryReader)
		{
		}

		#region FileSectionBase Overrides

		/// <summary>
		/// The first record follows the 4-byte code and the 1-byte marker, five bytes in.
		/// </summary>
		protected override long StartBlockOffset
		{
			get { return 5; }
		}

		#endregion

		public uint HammerCode
		{
			get
			{
				Stream.Seek(SectionOffset, SeekOrigin.Begin);
				uint returnValue = IOReader.ReadRawUInt32();
				return returnValue;
			}
		}
		
		public bool IsHammerOutput
		{
			get
			{
				Stream.Seek(SectionOffset + 4, SeekOrigin.Begin);
				// True only when the marker byte equals 4.
				bool returnValue = Reader.ReadByte() == 4;
				return returnValue;
			}
		}
		
		public string HammerFileName
		{
			get
			{
				SeekToStartOfFirstSectionRecord();
				ReadAndCompareByteCode(50);
				string returnValue = ReadString();
				return returnValue;
			}
		}

		/// <summary>
		/// Reading this property calls HammerFileName, which seeks and reads the stream, so the
		/// stream position moves. With a 3-byte name, the end is SectionOffset +
		/// StartOfFirstSectionRecord + 6.
		/// </summary>
		public override long SectionEnd
		{
			get
			{
				// Add position of last item in the section (edit when more are added)
				int hammerFileNameByteCount = System.Text.Encoding.UTF8.GetByteCount(HammerFileName);
				return SectionOffset + StartOfFirstSectionRecord + hammerFileNameByteCount + 3;
			}
		}
	}
}
