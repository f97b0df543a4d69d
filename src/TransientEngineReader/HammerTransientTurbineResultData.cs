/*
 * Carries one time step of turbine values: a step index with wicket gate position, flow, speed and
 * head, as plain settable fields.
 */
namespace Syrofen.Calculations.Hammer.TransientEngineReader
{
    public class HammerTransientTurbineResultData : IHammerTransientTurbineResultData
    {
        private int m_timeStepIndex;
        private float m_gatePosition;
        private float m_flow;
        private float m_speed;
        private float m_head;

        /// <summary>
        /// All fields start at zero.
        /// </summary>
        public HammerTransientTurbineResultData()
        {
        }

        /// <summary>
        /// Any int is accepted; no range is enforced.
        /// </summary>
        public int TimeStepIndex
        {
            get { return m_timeStepIndex; }
            set { m_timeStepIndex = value; }
        }

        /// <summary>
        /// Exposed as WicketGatePosition but stored in m_gatePosition; the value passes through
        /// unchanged.
        /// </summary>
        public float WicketGatePosition
        {
            get { return m_gatePosition; }
            set { m_gatePosition = value; }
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

        public float Head
        {
            get { return m_head; }
            set { m_head = value; }
        }
    }
}
