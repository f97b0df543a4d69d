/*
 * A plain holder for one air valve's summary results: minimum and maximum volume, head, mass and
 * air flow out, plus a transient result count. Every property reads or writes its own backing
 * field with no checks, so nothing keeps a minimum below its maximum or links the count to the
 * values.
 */
namespace Syrofen.Calculations.Hammer.TransientEngineReader
{

	#region Imported HAMMER Code
	/// <remarks>The following code is imported from the HAMMER project.</remarks>
	public class HammerAirValveResultData : IHammerAirValveResultData
	{
		public HammerAirValveResultData()
		{
		}

		/// <summary>
		/// The count is set independently of the eight min/max fields; a caller that fills only
		/// some of them leaves the rest at zero.
		/// </summary>
		int m_transientResultCount;
		float m_MinVolume;
		float m_MaxVolume;
		float m_MinHead;
		float m_MaxHead;
		float m_MinMass;
		float m_MaxMass;
		float m_MinAirFlowOut;
		float m_MaxAirFlowOut;

		public float MinVolume
		{
			get
			{
				return m_MinVolume;
			}
			set
			{
				m_MinVolume = value;
			}
		}

		public float MaxVolume
		{
			get
			{
				return m_MaxVolume;
			}
			set
			{
				m_MaxVolume = value;
			}
		}

		public float MinHead
		{
			get
			{
				return m_MinHead;
			}
			set
			{
				m_MinHead = value;
			}
		}

		public float MaxHead
		{
			get
			{
				return m_MaxHead;
			}
			set
			{
				m_MaxHead = value;
			}
		}

		public float MinMass
		{
			get
			{
				return m_MinMass;
			}
			set
			{
				m_MinMass = value;
			}
		}

		public float MaxMass
		{
			get
			{
				return m_MaxMass;
			}
			set
			{
				m_MaxMass = value;
			}
		}

		public float MinAirFlowOut
		{
			get
			{
				return m_MinAirFlowOut;
			}
			set
			{
				m_MinAirFlowOut = value;
			}
		}

		public float MaxAirFlowOut
		{
			get
			{
				return m_MaxAirFlowOut;
			}
			set
			{
				m_MaxAirFlowOut = value;
			}
		}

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
	}
	#endregion
}
