// Stand-in for the modelling program's numeric presentation manager (host framework, not part of
// this library): the formatters the host hands in.
using System.Collections;
using System.Collections.Generic;

namespace Syrofen.Framework.Manager
{
    public class NumericPresentationManager
    {
        private readonly List<NumericFormatter> m_Formatters;

        public NumericPresentationManager(IEnumerable<NumericFormatter> formatters)
        {
            m_Formatters = new List<NumericFormatter>(formatters);
        }

        public int Count
        {
            get { return m_Formatters.Count; }
        }

        public ICollection Elements()
        {
            return m_Formatters;
        }
    }
}
