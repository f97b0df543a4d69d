/*
 * Plain get and set storage for one pump's transient result count and speed range, kept exactly as
 * assigned with no checks or unit conversion.
 */
namespace Syrofen.Calculations.Hammer.TransientEngineReader
{
	public class HammerPumpResultData : IHammerPumpResultData
	{
		private int m_transientResultCount;
		private float m_minSpeed;
		private float m_maxSpeed;

		public HammerPumpResultData()
		{
		}

        #region IHammerPumpResultData Members

        public int TransientResultCount 
		{
			get
			{
				return m_transientResultCount;
			}
			set
			{
				m_transientResultCount = value;
			}
		}

		public float MinSpeed 
		{
			get
			{
				return m_minSpeed;
			}
			set
			{
				m_minSpeed = value;
			}
		}

		public float MaxSpeed 
		{
			get
			{
				return m_maxSpeed;
			}
			set
			{
				m_maxSpeed = value;
			}
		}

        #endregion
    }
}
