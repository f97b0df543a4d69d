/*
 * Holds one surge tank's transient extremes, with a minimum and maximum for level, pipe head,
 * inflow and spill rate, plus a transient result count. Every property stores and returns exactly
 * what was assigned, with no check that a minimum does not exceed its maximum and no unit
 * conversion.
 */
namespace Syrofen.Calculations.Hammer.TransientEngineReader
{
	public class HammerSurgeTankResultData : IHammerSurgeTankResultData
	{
		private int m_transientResultCount;
		private float m_MinLevel;
		private float m_MaxLevel;
		private float m_MinPipeHead;
		private float m_MaxPipeHead;
		private float m_MinInflow;
		private float m_MaxInflow;
		private float m_MinSpillRate;
		private float m_MaxSpillRate;

		public HammerSurgeTankResultData()
		{
		}

        #region IHammerSurgeTankResultData Members

        public float MinLevel 
		{
			get
			{
				return m_MinLevel;
			}
			set
			{
				m_MinLevel = value;
			}
		}

		public float MaxLevel 
		{
			get
			{
				return m_MaxLevel;
			}
			set
			{
				m_MaxLevel = value;
			}
		}

		public float MinPipeHead 
		{
			get
			{
				return m_MinPipeHead;
			}
			set
			{
				m_MinPipeHead = value;
			}
		}

		public float MaxPipeHead 
		{
			get
			{
				return m_MaxPipeHead;
			}
			set
			{
				m_MaxPipeHead = value;
			}
		}

		public float MinInflow 
		{
			get
			{
				return m_MinInflow;
			}
			set
			{
				m_MinInflow = value;
			}
		}

		public float MaxInflow 
		{
			get
			{
				return m_MaxInflow;
			}
			set
			{
				m_MaxInflow = value;
			}
		}

		public float MinSpillRate 
		{
			get
			{
				return m_MinSpillRate;
			}
			set
			{
				m_MinSpillRate = value;
			}
		}

		public float MaxSpillRate 
		{
			get
			{
				return m_MaxSpillRate;
			}
			set
			{
				m_MaxSpillRate = value;
			}
		}

        /// <summary>
        /// Like every field here, the count reads as 0 until it is assigned.
        /// </summary>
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

        #endregion
    }
}
