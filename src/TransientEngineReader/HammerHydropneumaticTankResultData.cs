/*
 * Holds summary results for a hydropneumatic tank: a transient result count and the minimum and
 * maximum gas volume, gas pressure and water level, each a plain field with a getter and setter
 * and no checks, unit conversion or min-max logic, so whatever a caller assigns is returned
 * unchanged.
 */
using Syrofen.Support.User;
using Syrofen.Support.Support;
using Syrofen.Domain;
using Syrofen.Calculations.Support;

namespace Syrofen.Calculations.Hammer.TransientEngineReader
{
    public class HammerHydropneumaticTankResultData : IHammerHydropneumaticTankResultData
    {
        /// <summary>
        /// Starts at zero like every field here; nothing in this class updates it, so it holds only
        /// what a caller sets.
        /// </summary>
        private int m_transientResultCount;
        private float m_minGasVolume;
        private float m_maxGasVolume;
        private float m_minGasPressure;
        private float m_maxGasPressure;
        private float m_minWaterLevel;
        private float m_maxWaterLevel;

        public HammerHydropneumaticTankResultData()
        {
        }

        // Data Access Methods
        public int TransientResultCount
        {
            get { return m_transientResultCount; }
            set { m_transientResultCount = value; }
        }
        public float MinGasVolume
        {
            get { return m_minGasVolume; }
            set { m_minGasVolume = value; }
        }
        public float MaxGasVolume
        {
            get { return m_maxGasVolume; }
            set { m_maxGasVolume = value; }
        }
        public float MinGasPressure
        {
            get { return m_minGasPressure; }
            set { m_minGasPressure = value; }
        }
        public float MaxGasPressure
        {
            get { return m_maxGasPressure; }
            set { m_maxGasPressure = value; }
        }
        public float MinWaterLevel
        {
            get { return m_minWaterLevel; }
            set { m_minWaterLevel = value; }
        }
        public float MaxWaterLevel
        {
            get { return m_maxWaterLevel; }
            set { m_maxWaterLevel = value; }
        }
    }
}
