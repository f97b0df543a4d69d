using Syrofen.Calculations.Hammer.Support;

namespace Syrofen.Calculations.Hammer.TransientEngineReader
{
	#region Imported HAMMER Code
	/// <remarks>The following code is imported from the HAMMER project.</remarks>
	public class HammerForceHistoryTimestepResultData : HammerResultData, IHammerForceHistoryTimestepResultData
	{
		/// <summary>
		/// These fields are only stored and returned; conversion to storage units is done by the
		/// code that parses the timestep.
		/// </summary>
		private float m_Time;
		private float m_Magnitude;
		private float m_X;
		private float m_Y;
		private float m_Z;

		public HammerForceHistoryTimestepResultData(HammerUnitManager unitManager) : base(unitManager)
		{
		}

		#region Properties

		/// <summary>
		/// Time is kept in the engine's units; only force values are converted.
		/// </summary>
		public float Time	// Gets or sets the time for this timestep
		{
			get
			{
				return m_Time;
			}
			set
			{
				m_Time = value;
			}
		}

		public float Magnitude	// Gets or sets the magnitude for this timestep
		{
			get
			{
				return m_Magnitude;
			}
			set
			{
				m_Magnitude = value;
			}
		}

		public float X	// Gets or sets the X Vector Component for this timestep
		{
			get
			{
				return m_X;
			}
			set
			{
				m_X = value;
			}
		}

		public float Y	// Gets or sets the Y Vector Component for this timestep
		{
			get
			{
				return m_Y;
			}
			set
			{
				m_Y = value;
			}
		}

		public float Z	// Gets or sets the Z Vector Component for this timestep
		{
			get
			{
				return m_Z;
			}
			set
			{
				m_Z = value;
			}
		}

		#endregion Properties
	}
	#endregion
}
