/*
 * Extends the path point data it inherits with per-point results: volume type and current volume,
 * extreme flows, velocities and pressures, collapses, point count, location, and the vapor and air
 * volume maxima. PointDataFileSection creates one instance per record and sets its properties from
 * byte-coded fields. It derives the two volume maxima from MaxVolume and VolumeType.
 */
namespace Syrofen.Calculations.Hammer.HOFReader
{
	public class HammerPointResultData : HammerPathPointsResultData, IHammerPointResultData
	{
		private HammerVolumeType m_volumeType;
		private int m_collapses = 0;
		private int m_numberOfPoints = 0;
		private float m_currentVolume = 0.0f;
		private float m_maxFlow = 0.0f;		
		private float m_minFlow = 0.0f;
		private float m_maxVelocity = 0.0f;
		private float m_minVelocity = 0.0f;
		private float m_maxPressure = 0.0f;
		private float m_minPressure = 0.0f;
		private float m_initialPressure = 0.0f;
		/// <summary>
		/// Equals MaxVolume when VolumeType is Vapor, otherwise zero.
		/// </summary>
		private float m_maxVaporVolume = 0.0f;
		/// <summary>
		/// Equals MaxVolume when VolumeType is Air, otherwise zero.
		/// </summary>
		private float m_maxAirVolume = 0.0f;
		/// <summary>
		/// Built from the two doubles in fields 11 and 12 of the point record.
		/// </summary>
		private Syrofen.Support.Support.GeometryPoint m_location;

		public HammerPointResultData()
			: base()
		{
		}

		#region IPointResultData Members

		/// <summary>
		/// A point counts as an end point when the inherited NodeOrPercentDistance is zero or
		/// positive. For example, 0.0 and 12.0 give true, while -0.5 gives false.
		/// </summary>
		public bool IsEndPoint
		{
			get { return NodeOrPercentDistance >= 0.0; }
		}

		public HammerVolumeType VolumeType
		{
			get { return m_volumeType; }
			set { m_volumeType = value; }
		}
		
		public int Collapses
		{
			get { return m_collapses; }
			set { m_collapses = value; }
		}
		
		public int NumberOfPoints
		{
			get { return m_numberOfPoints; }
			set { m_numberOfPoints = value; }
		}
		
		public float CurrentVolume
		{
			get { return m_currentVolume; }
			set { m_currentVolume = value; }
		}
		
		public float MaxFlow
		{
			get { return m_maxFlow; }
			set { m_maxFlow = value; }
		}

		public float MinFlow
		{
			get { return m_minFlow; }
			set { m_minFlow = value; }
		}
		
		public float MaxVelocity
		{
			get { return m_maxVelocity; }
			set { m_maxVelocity = value; }
		}

		public float MinVelocity
		{
			get { return m_minVelocity; }
			set { m_minVelocity = value; }
		}
		
		public float MaxPressure
		{
			get { return m_maxPressure; }
			set { m_maxPressure = value; }
		}
		
		public float MinPressure
		{
			get { return m_minPressure; }
			set { m_minPressure = value; }
		}

		public float InitialPressure
		{
			get { return m_initialPressure; }
			set { m_initialPressure = value; }
		}

		public float MaxVaporVolume
		{
			get { return m_maxVaporVolume; }
			set { m_maxVaporVolume = value; }
		}

		public float MaxAirVolume
		{
			get { return m_maxAirVolume; }
			set { m_maxAirVolume = value; }
		}

		public Syrofen.Support.Support.GeometryPoint Location
		{
			get { return m_location; }
			set { m_location = value; }
		}
		
		#endregion
	}
}
