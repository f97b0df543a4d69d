/*
 * Carries one time step of valve values: a step index with percent closure, UpHGL, DownHGL and
 * flow, as independent settable fields.
 */
namespace Syrofen.Calculations.Hammer.TransientEngineReader
{
    public class HammerTransientValveResultData : IHammerTransientValveResultData
    {
        private int m_timeStepIndex;
        /// <summary>
        /// Stored as given; nothing clamps percent closure to a 0 to 100 range.
        /// </summary>
        private float m_percentClosure;
        private float m_upHGL;
        private float m_downHGL;
        private float m_flow;
        
        /// <summary>
        /// All fields start at zero.
        /// </summary>
        public HammerTransientValveResultData() { }

        /// <summary>
        /// No range check is made on the index.
        /// </summary>
        public int TimeStepIndex
        {
            get { return m_timeStepIndex; }
            set { m_timeStepIndex = value; }
        }

        public float PercentClosure
        {
            get { return m_percentClosure; }
            set { m_percentClosure = value; }
        }

        public float UpHGL
        {
            get { return m_upHGL; }
            set { m_upHGL = value; }
        }

        public float DownHGL
        {
            get { return m_downHGL; }
            set { m_downHGL = value; }
        }

        public float Flow
        {
            get { return m_flow; }
            set { m_flow = value; }
        }
    }
}
