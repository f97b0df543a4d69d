/*
 * Summarises a valve's transient results as a result count plus minimum and maximum pairs for
 * percent closure, UpHGL, DownHGL and flow; every field is set and read back unchanged.
 */
namespace Syrofen.Calculations.Hammer.TransientEngineReader
{
    public class HammerValveResultData : IHammerValveResultData
    {
        /// <summary>
        /// Declared first but exposed last, by TransientResultCount; it is a stored number not tied
        /// to any collection, so the caller keeps it consistent with the results it describes.
        /// </summary>
        private int m_transientResultCount;
        /// <summary>
        /// Each Min field pairs with a Max field; no check keeps the minimum at or below the
        /// maximum, and a fresh object reports zero for both.
        /// </summary>
        private float m_MinPercentClosure;
        private float m_MaxPercentClosure;
        private float m_MinUpHGL;
        private float m_MaxUpHGL;
        private float m_MinDownHGL;
        private float m_MaxDownHGL;
        private float m_MinFlow;
        private float m_MaxFlow;
        
        public HammerValveResultData()
        {
        }

        public float MinPercentClosure
        {
            get { return m_MinPercentClosure; }
            set { m_MinPercentClosure = value; }
        }

        public float MaxPercentClosure
        {
            get { return m_MaxPercentClosure; }
            set { m_MaxPercentClosure = value; }
        }

        public float MinUpHGL
        {
            get { return m_MinUpHGL; }
            set { m_MinUpHGL = value; }
        }

        public float MaxUpHGL
        {
            get { return m_MaxUpHGL; }
            set { m_MaxUpHGL = value; }
        }

        public float MinDownHGL
        {
            get { return m_MinDownHGL; }
            set { m_MinDownHGL = value; }
        }

        public float MaxDownHGL
        {
            get { return m_MaxDownHGL; }
            set { m_MaxDownHGL = value; }
        }

        public float MinFlow
        {
            get { return m_MinFlow; }
            set { m_MinFlow = value; }
        }

        public float MaxFlow
        {
            get { return m_MaxFlow; }
            set { m_MaxFlow = value; }
        }

        public int TransientResultCount
        {
            get { return m_transientResultCount; }
            set { m_transientResultCount = value; }
        }
    }
}
