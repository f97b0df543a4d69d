/*
 * Summarises a turbine's transient results as a result count plus minimum and maximum speed and
 * gate position, all stored exactly as set with no computation here.
 */
namespace Syrofen.Calculations.Hammer.TransientEngineReader
{
    public class HammerTurbineResultData : IHammerTurbineResultData
    {
        /// <summary>
        /// Only a stored number, not tied to any collection, so the caller keeps it consistent.
        /// </summary>
        private int m_transientResultCount;
        private float m_minSpeed;
        private float m_maxSpeed;
        private float m_minGatePosition;
        private float m_maxGatePosition;
        
        public HammerTurbineResultData()
        {
        }

        public int TransientResultCount
        {
            get { return m_transientResultCount; }
            set { m_transientResultCount = value; }
        }

        /// <summary>
        /// Min and Max values are independent fields; nothing checks that a minimum stays at or
        /// below its maximum.
        /// </summary>
        public float MinSpeed
        {
            get { return m_minSpeed; }
            set { m_minSpeed = value; }
        }

        public float MaxSpeed
        {
            get { return m_maxSpeed; }
            set { m_maxSpeed = value; }
        }

        public float MinGatePosition
        {
            get { return m_minGatePosition; }
            set { m_minGatePosition = value; }
        }

        public float MaxGatePosition
        {
            get { return m_maxGatePosition; }
            set { m_maxGatePosition = value; }
        }
    }
}
