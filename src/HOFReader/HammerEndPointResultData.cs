/*
 * Plain holder for one end point result: pipe and node numbers plus initial head, maximum and
 * minimum pressure, and upsurge ratio. Setters store values without checks, and unset fields stay
 * 0.
 */
namespace Syrofen.Calculations.Hammer.HOFReader
{
	using Syrofen.Calculations.Hammer.HOFReader;

	/// <summary>
	/// Summary description for HammerEndPointResultData.
	/// </summary>
	public class HammerEndPointResultData : IHammerEndPointResultData
	{
		public HammerEndPointResultData()
		{
		}

		#region IHammerEndPointResultData Members
		public int Pipe 
		{ 
			get
			{
				return this.m_pipe;
			}
			set
			{
				this.m_pipe = value;
			}
		}

		public int Node 
		{ 
			get
			{
				return this.m_node;
			}
			set
			{
				this.m_node = value;
			}
		}


		public float InitialHead 
		{ 
			get
			{
				return this.m_initialHead;
			}
			set
			{
				this.m_initialHead = value;
			}
		}


		public float MaxPressure 
		{ 
			get
			{
				return this.m_maxPressure;
			}
			set
			{
				this.m_maxPressure = value;
			}
		}


		public float MinPressure 
		{ 
			get
			{
				return this.m_minPressure;
			}
			set
			{
				this.m_minPressure = value;
			}
		}


		/// <summary>
		/// Stored as given; this class does not derive it from the pressures.
		/// </summary>
		public float UpsurgeRatio 
		{ 
			get
			{
				return this.m_upsurgeRatio;
			}
			set
			{
				this.m_upsurgeRatio = value;
			}
		}
		#endregion IHammerEndPointResultData Members

		#region Private Fields
		private float	m_upsurgeRatio;
		private float	m_minPressure;
		private	float	m_maxPressure;
		private	float	m_initialHead;
		private int m_node;
		private int m_pipe;
		#endregion Private Fields
	}
}
