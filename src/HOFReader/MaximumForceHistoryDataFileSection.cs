/*
 * Reads section code 10 with the force-history layout of its base, overriding only the section
 * code.
 */
using System.IO;

namespace Syrofen.Calculations.Hammer.HOFReader
{
	public class MaximumForceHistoryDataFileSection : ForceHistoryDataFileSectionBase
	{
		public MaximumForceHistoryDataFileSection(long sectionOffset, BinaryReader binaryReader)
			: base(sectionOffset, binaryReader)
		{}

		#region DynamicFileSection Overrides

		protected override byte SectionCode
		{
			get { return 10; }
		}
		
		#endregion
	}
}
