// Stand-in for the modelling program's Pair type (host framework, not part of this library).
namespace Syrofen.Support.Support
{
    /// <summary>
    /// Two objects taken together, equal to another pair when both parts are equal, so it can
    /// serve as a hashtable key.
    /// </summary>
    public class Pair
    {
        private readonly object m_First;
        private readonly object m_Second;

        public Pair(object first, object second)
        {
            m_First = first;
            m_Second = second;
        }

        public override bool Equals(object obj)
        {
            Pair other = obj as Pair;
            return other != null && Equals(m_First, other.m_First) && Equals(m_Second, other.m_Second);
        }

        public override int GetHashCode()
        {
            return System.HashCode.Combine(m_First, m_Second);
        }
    }
}
