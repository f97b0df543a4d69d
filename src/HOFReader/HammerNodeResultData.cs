/*
 * Plain holder for one node's results. It carries an index and element id, a volume type,
 * descriptive strings (label, category, type, code), elevation, branch pipes, vapour pressure,
 * maximum volume and a GeometryPoint location. Every property is a simple get/set with no
 * validation or conversion. Strings start out null and numbers 0 until set.
 */
namespace Syrofen.Calculations.Hammer.HOFReader
{
	using System;

	using Syrofen.Support.Support;

	/// <summary>
	/// Summary description for HammerNodeResultData.
	/// </summary>
	public class HammerNodeResultData : IHammerNodeResultData
	{
		public HammerNodeResultData()
		{
		}

		#region IHammerNodeResultData Members
		/// <summary>
		/// Index and ElementID are stored separately; setting one does not change the other.
		/// </summary>
		public int Index 
		{ 
			get
			{
				return this.m_index;
			}
			set
			{
				this.m_index = value;
			}
		}


		public int ElementID 
		{ 
			get
			{
				return this.m_elementID;
			}
			set
			{
				this.m_elementID = value;
			}
		}

		public HammerVolumeType VolumeType 
		{ 
			get
			{
				return this.m_volumeType;
			}
			set
			{
				this.m_volumeType = value;
			}
		}

		public string Label 
		{ 
			get
			{
				return this.m_label;
			}
			set
			{
				this.m_label = value;
			}
		}


		public string Category 
		{ 
			get
			{
				return this.m_category;
			}
			set
			{
				this.m_category = value;
			}
		}


		public string Type 
		{ 
			get
			{
				return this.m_type;
			}
			set
			{
				this.m_type = value;
			}
		}


		public string Code 
		{ 
			get
			{
				return this.m_code;
			}
			set
			{
				this.m_code = value;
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


		/// <summary>
		/// Held as a float, like the measured values, not as an integer count.
		/// </summary>
		public float BranchPipes 
		{ 
			get
			{
				return this.m_branchPipes;
			}
			set
			{
				this.m_branchPipes = value;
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


		public GeometryPoint Location 
		{ 
			get
			{
				return this.m_location;
			}
			set
			{
				this.m_location = value;
			}
		}
		#endregion IHammerNodeResultData Members

		#region Private Fields		
		private int m_index;
		private int m_elementID;
		private HammerVolumeType	m_volumeType;
		private string m_label;
		private string m_category;
		private string m_type;
		private string m_code;
		private float m_elevation;
		private float m_branchPipes;
		private float m_vapourPressure;
		private float m_maxVolume;
		private GeometryPoint m_location;
		#endregion Private Fields
	}
}
