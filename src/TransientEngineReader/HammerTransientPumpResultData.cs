/*
 * Carries one time step of pump values: a step index with flow, speed and two heads, as
 * independent settable fields with no derived values.
 */
namespace Syrofen.Calculations.Hammer.TransientEngineReader
{
    public class HammerTransientPumpResultData : IHammerTransientPumpResultData
    {
        private int m_timeStepIndex;
        private float m_flow;
        private float m_speed;
        /// <summary>
        /// HeadIn and HeadOut are kept separately; nothing here computes or checks their
        /// difference.
        /// </summary>
        private float m_headIn;
        private float m_headOut;

        /// <summary>
        /// All fields start at zero.
        /// </summary>
        public HammerTransientPumpResultData() {}

        public int TimeStepIndex
        {
            get { return m_timeStepIndex; }
            set { m_timeStepIndex = value; }
        }

        public float Flow
        {
            get { return m_flow; }
            set { m_flow = value; }
        }

        public float Speed
        {
            get { return m_speed; }
            set { m_speed = value; }
        }

        public float HeadIn
        {
            get { return m_headIn; }
            set { m_headIn = value; }
        }

        public float HeadOut
        {
            get { return m_headOut; }
            set { m_headOut = value; }
        }
    }
}
