/*
 * Plain holder for one history time step: the time, with the flow, head and volume at that time.
 * Properties store values as given, with no checks, and a fresh instance reads all zeros.
 */
namespace Syrofen.Calculations.Hammer.HOFReader
{
	using Syrofen.Calculations.Hammer.HOFReader;

	/// <summary>
	/// Summary description for HammerHistoryTimestepResultData.
	/// </summary>
	public class HammerHistoryTimestepResultData : IHammerHistoryTimestepResultData
	{
		public HammerHistoryTimestepResultData()
		{
		}

		#region IHammerHistoryTimestepResultData Members
		public float Time
		{
			get
			{
				return this.m_time;
			}
			set
			{
				this.m_time = value;
			}
		}

		public float Flow
		{
			get
			{
				return this.m_flow;
			}
			set
			{
				this.m_flow = value;
			}
		}

		public float Head
		{
			get
			{
				return this.m_head;
			}
			set
			{
				this.m_head = value;
			}
		}

		public float Volume
		{
			get
			{
				return this.m_volume;
			}
			set
			{
				this.m_volume = value;
			}
		}
		#endregion IHammerHistoryTimestepResultData Members

		#region Private Fields
		private float m_time;
		private float m_flow;
		private float m_head;
		private float m_volume;
		#endregion Private Fields
	}
}
