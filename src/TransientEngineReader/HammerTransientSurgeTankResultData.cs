/*
 * Carries one time step of surge tank values: a step index with level, pipe head, inflow and spill
 * rate, each stored and returned exactly as set.
 */
namespace Syrofen.Calculations.Hammer.TransientEngineReader
{
    public class HammerTransientSurgeTankResultData : IHammerTransientSurgeTankResultData
    {
        private int m_timeStepIndex;
        private float m_level;
        private float m_pipeHead;
        private float m_inflow;
        private float m_spillRate;
        
        /// <summary>
        /// Leaves all fields at zero until a caller sets them; no value is validated on set.
        /// </summary>
        public HammerTransientSurgeTankResultData() { }

        public int TimeStepIndex
        {
            get { return m_timeStepIndex; }
            set { m_timeStepIndex = value; }
        }

        public float Level
        {
            get { return m_level; }
            set { m_level = value; }
        }

        public float PipeHead
        {
            get { return m_pipeHead; }
            set { m_pipeHead = value; }
        }

        public float Inflow
        {
            get { return m_inflow; }
            set { m_inflow = value; }
        }

        /// <summary>
        /// Nothing here derives the spill rate from Level or Inflow.
        /// </summary>
        public float SpillRate
        {
            get { return m_spillRate; }
            set { m_spillRate = value; }
        }
    }
}
