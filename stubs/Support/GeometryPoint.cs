// Stand-in for the modelling program's GeometryPoint type (host framework, not part of this library).
namespace Syrofen.Support.Support
{
    /// <summary>
    /// A point in the model's plane.
    /// </summary>
    public struct GeometryPoint
    {
        #region Fields

        /// <summary>
        /// The point at the origin, used where no location is known.
        /// </summary>
        public static readonly GeometryPoint Empty = new GeometryPoint(0.0, 0.0);

        private double m_X;
        private double m_Y;

        #endregion Fields

        public GeometryPoint(double x, double y)
        {
            m_X = x;
            m_Y = y;
        }

        #region Properties

        public double X
        {
            get { return m_X; }
            set { m_X = value; }
        }

        public double Y
        {
            get { return m_Y; }
            set { m_Y = value; }
        }

        #endregion Properties
    }
}
