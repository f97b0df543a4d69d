/*
 * Holds one unit setting: its category, the unit index within that category, a display precision
 * and a scientific-notation flag. These are filled from fields 1 to 4 of a unit record.
 */
namespace Syrofen.Calculations.Hammer.HOFReader
{
	public class HammerUnitResultData : IHammerUnitResultData
	{
		private HammerUnitCategory m_hammerUnitCategory;
		private int m_hammerUnitIndex = 0;
		private int m_precision = 0;
		private bool m_useScientificNotation = false;

		public HammerUnitResultData()
		{
		}

		#region IUnitResultData Members

		/// <summary>
		/// Exposed as HammerUnitDimension although the field and its type name a category. Both
		/// refer to the same value, read from field 1.
		/// </summary>
		public HammerUnitCategory HammerUnitDimension
		{
			get { return m_hammerUnitCategory; }
			set { m_hammerUnitCategory = value; }
		}
		
		public int HammerUnitIndex
		{
			get { return m_hammerUnitIndex; }
			set { m_hammerUnitIndex = value; }
		}
		
		public int Precision
		{
			get { return m_precision; }
			set { m_precision = value; }
		}
		
		public bool UseScientificNotation
		{
			get { return m_useScientificNotation; }
			set { m_useScientificNotation = value; }
		}

		#endregion
	}
}
