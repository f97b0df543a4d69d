/*
 * Plain holder for one point along a path. It stores a pipe number, a node-or-percent-distance
 * value, distance, elevation, initial, maximum and minimum head, maximum volume and vapour
 * pressure. Values are stored as given, with no validation.
 */
using Syrofen.Calculations.Hammer.HOFReader;

namespace Syrofen.Calculations.Hammer.HOFReader
{
	/// <summary>
	/// Summary description for HammerPathPointsResultData.
	/// </summary>
	public class HammerPathPointsResultData : IHammerPathPointsResultData
	{
		public HammerPathPointsResultData()
		{
		}
		#region Members and Properties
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

		/// <summary>
		/// One float field, m_node, backs this property; nothing here records whether it holds a
		/// node number or a percent distance.
		/// </summary>
		public float NodeOrPercentDistance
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

		public float Distance
		{
			get
			{
				return this.m_distance;
			}
			set
			{
				this.m_distance = value;
			}
		}

		public float Elevation
		{
			get
			{
				return this.m_elevation;
			}
			set
			{
				this.m_elevation = value;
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

		public float MaxHead
		{
			get
			{
				return this.m_maxHead;
			}
			set
			{
				this.m_maxHead = value;
			}
		}

		public float MinHead
		{
			get
			{
				return this.m_minHead;
			}
			set
			{
				this.m_minHead = value;
			}
		}

		public float MaxVolume
		{
			get
			{
				return this.m_maxVolume;
			}
			set
			{
				this.m_maxVolume = value;
			}
		}

		public float VapourPressure
		{
			get
			{
				return this.m_vapourPressure;
			}
			set
			{
				this.m_vapourPressure = value;
			}
		}
		#endregion Members and Properties

		#region Private Fields
		private int m_pipe;
		private float m_node;
		private float m_distance;
		private float m_elevation;
		private float m_initialHead;
		private float m_maxHead;
		private float m_minHead;
		private float m_maxVolume;
		/// <summary>
		/// Has no access modifier, so it is private like the other fields.
		/// </summary>
		float m_vapourPressure;
		#endregion Private Fields
	}
}
