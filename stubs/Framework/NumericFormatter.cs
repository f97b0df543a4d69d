// Stand-in for the modelling program's numeric formatter (host framework, not part of this
// library): how the host shows one kind of number.
using Syrofen.Support.Units;

namespace Syrofen.Framework.Manager
{
    public class NumericFormatter
    {
        #region Fields

        private readonly string m_LabelKey;
        private readonly Unit m_DisplayUnit;
        private readonly int m_DecimalDigits;
        private readonly string m_FormatCode;

        #endregion Fields

        /// <param name="labelKey">The key of the kind of number, such as "length".</param>
        /// <param name="displayUnit">The unit the number is shown in.</param>
        /// <param name="decimalDigits">The number of decimal places shown.</param>
        /// <param name="formatCode">"e" for scientific notation, "f" for fixed.</param>
        public NumericFormatter(string labelKey, Unit displayUnit, int decimalDigits, string formatCode)
        {
            m_LabelKey = labelKey;
            m_DisplayUnit = displayUnit;
            m_DecimalDigits = decimalDigits;
            m_FormatCode = formatCode;
        }

        #region Properties

        public string LabelKey
        {
            get { return m_LabelKey; }
        }

        public Unit DisplayUnit
        {
            get { return m_DisplayUnit; }
        }

        public int DecimalDigits
        {
            get { return m_DecimalDigits; }
        }

        public string FormatCode
        {
            get { return m_FormatCode; }
        }

        #endregion Properties
    }
}
