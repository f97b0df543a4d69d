/*
 * Stores one air valve's result at a single time step, namely air volume, head, mass and outflow,
 * together with the index of that step. The values are plain settable fields, kept exactly as
 * assigned with no unit conversion.
 */
namespace Syrofen.Calculations.Hammer.TransientEngineReader
{
	/// <summary>
	/// HammerTransientAirValveResultData represents an air valve's 
	/// transient result.
	/// </summary>
	public class HammerTransientAirValveResultData : IHammerTransientAirValveResultData
	{
		private int    m_timeStepIndex;
		private float  m_volume;
		private float  m_head;
		private float  m_mass;
		private float  m_airFlowOut;

		public HammerTransientAirValveResultData()
		{
		}

        #region IHammerTransientAirValveResultData Members

        /// <summary>
        /// The step is held as an integer index and reads 0 until it is assigned.
        /// </summary>
        public int TimeStepIndex 
		{
			get
			{
				return m_timeStepIndex;
			}
			set
			{
				m_timeStepIndex = value;
			}
		}

		public float Volume 
		{
			get
			{
				return m_volume;
			}
			set
			{
				m_volume = value;
			}
		}

		public float Head 
		{
			get
			{
				return m_head;
			}
			set
			{
				m_head = value;
			}
		}

		public float Mass 
		{
			get
			{
				return m_mass;
			}
			set
			{
				m_mass = value;
			}
		}

		public float AirFlowOut 
		{
			get
			{
				return m_airFlowOut;
			}
			set
			{
				m_airFlowOut = value;
			}
		}

        #endregion
    }
}
