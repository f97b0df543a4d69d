/*
 * Holds one time step of hydropneumatic tank values: an integer step index and five floats, each
 * stored and returned unchanged, with no checks or links between them.
 */
namespace Syrofen.Calculations.Hammer.TransientEngineReader
{
    public class HammerTransientHydropneumaticTankResultData : IHammerTransientHydropneumaticTankResultData
    {
        private int m_timeStepIndex;
        private float m_gasVolume;
        private float m_gasPressure;
        private float m_waterLevel;
        private float m_waterInflow;
        private float m_airInflow;
        
        /// <summary>
        /// Leaves every field at zero, so an unset value cannot be told apart from a stored zero.
        /// </summary>
        public HammerTransientHydropneumaticTankResultData()
        {
        }

        /// <summary>
        /// The index is not checked against any range; it only tags which step the floats belong
        /// to.
        /// </summary>
        public int TimeStepIndex
        {
            get { return m_timeStepIndex; }
            set { m_timeStepIndex = value; }
        }

        public float GasVolume
        {
            get { return m_gasVolume; }
            set { m_gasVolume = value; }
        }

        public float GasPressure
        {
            get { return m_gasPressure; }
            set { m_gasPressure = value; }
        }

        public float WaterLevel
        {
            get { return m_waterLevel; }
            set { m_waterLevel = value; }
        }

        public float WaterInflow
        {
            get { return m_waterInflow; }
            set { m_waterInflow = value; }
        }

        public float AirInflow
        {
            get { return m_airInflow; }
            set { m_airInflow = value; }
        }
    }
}
