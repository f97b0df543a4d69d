/*
 * Plain holder for one force history time step: time, X, Y and Z components, and magnitude.
 * ForceHistoryDataFileSectionBase fills it in the order Time, X, Y, Z, Magnitude; Magnitude is
 * read from the file, not computed from the components. An all-zero default instance is returned
 * when the section is absent.
 */
namespace Syrofen.Calculations.Hammer.HOFReader
{
	using Syrofen.Calculations.Hammer.HOFReader;

	/// <summary>
	/// Summary description for HammerForceHistoryTimestepResultData.
	/// </summary>
	public class HammerForceHistoryTimestepResultData : IHammerForceHistoryTimestepResultData
	{
		public HammerForceHistoryTimestepResultData()
		{
		}

		#region IHammerForceHistoryTimestepResultData Members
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

		public float Magnitude
		{
			get
			{
				return this.m_magnitude;
			}
			set
			{
				this.m_magnitude = value;
			}
		}

		public float X
		{
			get
			{
				return this.m_x;
			}
			set
			{
				this.m_x = value;
			}
		}

		public float Y
		{
			get
			{
				return this.m_y;
			}
			set
			{
				this.m_y = value;
			}
		}

		public float Z
		{
			get
			{
				return this.m_z;
			}
			set
			{
				this.m_z = value;
			}
		}
		#endregion IHammerForceHistoryTimestepResultData Members

		#region Private Fields
		private float m_time;
		private float m_magnitude;
		private float m_x;
		private float m_y;
		private float m_z;
		#endregion Private Fields
	}
}
