/*
 * Holds a unit's index, category, display precision and scientific-notation flag. The constructor
 * sets them once, and they are exposed only through read-only properties, so an instance never
 * changes after it is built.
 */
namespace Syrofen.Calculations.Hammer.Support
{
    public class HammerFlexUnit : IHammerUnitResultData
    {
        private int m_Index;
        private HammerUnitCategory m_Dimension;
        private int m_Precision;
        private bool m_UseScientificNotation;

        /// <summary>
        /// Each argument is stored as given, without validation, so a negative index or precision
        /// reaches the properties unchanged.
        /// </summary>
        public HammerFlexUnit(int index, HammerUnitCategory dimension, int precision, bool scientificNotation)
        {
            m_Index = index;
            m_Dimension = dimension;
            m_Precision = precision;
            m_UseScientificNotation = scientificNotation;
        }

        public int HammerUnitIndex
        {
            get { return m_Index; }
        }

        public HammerUnitCategory HammerUnitDimension
        {
            get { return m_Dimension; }
        }

        public int Precision
        {
            get { return m_Precision; }
        }

        public bool UseScientificNotation
        {
            get { return m_UseScientificNotation; }
        }
    }
}
