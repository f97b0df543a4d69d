/*
 * Holds one pipe's static properties as read from a pipe record: identity, end nodes, geometry,
 * friction coefficients, wave speed data, velocity and a check-valve flag. Every numeric field
 * starts at zero and Label at null, which is what callers see when the pipe section is absent and
 * a default instance is returned.
 */
using System;

namespace Syrofen.Calculations.Hammer.HOFReader
{
	public class HammerPipeResultData : IHammerPipeResultData
	{
		private int m_index = 0;
		private int m_elementID = 0;
		private int m_pointCount = 0;
		private string m_label;
		private int m_lowNode = 0;
		private int m_highNode = 0;
		private float m_length = 0.0f;
		private float m_diameter = 0.0f;
		private float m_HWCoeff = 0.0f;
		private float m_smoothCoeff = 0.0f;
		private float m_waveSpeed = 0.0f;
		private float m_subDivs = 0.0f;
		private float m_velocity = 0.0f;
		private bool m_checkValve = false;
		private float m_waveSpeedAdjustment = 0.0f;
		private float m_lengthAdjustment = 0.0f;

		/// <summary>
		/// Left empty because PipeDataFileSection fills the instance through the setters, one
		/// property per byte-coded field from 1 to 14.
		/// </summary>
		public HammerPipeResultData()
		{
		}

		#region IPipeResultData Members

		public int Index
		{
			get { return m_index; }
			set { m_index = value; }
		}
		
		public int ElementID
		{
			get { return m_elementID; }
			set { m_elementID = value; }
		}

		public int PointCount
		{
			get { return m_pointCount; }
			set { m_pointCount = value; }
		}

		public string Label
		{
			get { return m_label; }
			set { m_label = value; }
		}

		public int LowNode
		{
			get { return m_lowNode; }
			set { m_lowNode = value; }
		}

		public int HighNode
		{
			get { return m_highNode; }
			set { m_highNode = value; }
		}

		public float Length
		{
			get { return m_length; }
			set { m_length = value; }
		}

		public float Diameter
		{
			get { return m_diameter; }
			set { m_diameter = value; }
		}

		public float HWCoeff
		{
			get { return m_HWCoeff; }
			set { m_HWCoeff = value; }
		}

		public float SmoothCoeff
		{
			get { return m_smoothCoeff; }
			set { m_smoothCoeff = value; }
		}

		public float WaveSpeed
		{
			get { return m_waveSpeed; }
			set { m_waveSpeed = value; }
		}

		/// <summary>
		/// Read with ReadFloat like the other measurements, so it is stored as a float.
		/// </summary>
		public float SubDivs
		{
			get { return m_subDivs; }
			set { m_subDivs = value; }
		}

		public float Velocity
		{
			get { return m_velocity; }
			set { m_velocity = value; }
		}

		/// <summary>
		/// The one boolean in this class, read from field 12.
		/// </summary>
		public bool CheckValve
		{
			get { return m_checkValve; }
			set { m_checkValve = value; }
		}

		public float WaveSpeedAdjustment
		{
			get { return m_waveSpeedAdjustment; }
			set { m_waveSpeedAdjustment = value; }
		}
		
		public float LengthAdjustment
		{
			get { return m_lengthAdjustment; }
			set { m_lengthAdjustment = value; }
		}

		#endregion
	}
}
