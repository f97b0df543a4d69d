/*
 * Force history section marked by section code 9; all record parsing comes from
 * ForceHistoryDataFileSectionBase.
 */
namespace Syrofen.Calculations.Hammer.HOFReader
{
	using System.IO;

	/// <summary>
	/// Summary description for ForceHistoryDataFileSection.
	/// </summary>
	public class ForceHistoryDataFileSection : ForceHistoryDataFileSectionBase
	{
		public ForceHistoryDataFileSection( long sectionOffset, BinaryReader binaryReader) : base( sectionOffset, binaryReader)
		{
		}

		#region ForceHistoryDataFileSectionBase abstract and virtual property implementations
		/// <summary>
		/// The base constructor compares the byte at the section offset with this value, so the
		/// section exists only when that byte is 9.
		/// </summary>
		protected override byte SectionCode
		{
			get
			{
				return 9;
			}
		}
		#endregion ForceHistoryDataFileSectionBase abstract and virtual property implementations
	}
}
