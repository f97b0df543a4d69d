/*
 * Holds the values for one point along a path as HammerPathResultData fills them in: pipe index, a
 * node index or percent distance, distance along the path, elevation, initial, maximum and minimum
 * head, maximum volume and a pressure value. All of these are plain settable fields with no
 * conversion of their own.
 */
namespace Syrofen.Calculations.Hammer.TransientEngineReader
{
    public class HammerPathPointResultData : IHammerPathPointsResultData
    {
        int m_PipeIndex;
        /// <summary>
        /// HammerPathResultData stores here either a node's Index as given or a pipe percent
        /// distance negated, so the sign tells which; a percent of 40 arrives as -40.
        /// </summary>
        float m_NodeIndexOrDistance;
        float m_Distance;
        float m_Elevation;
        float m_InitialHead;

        float m_MaxHead;
        float m_MinHead;
        float m_MaxVolume;
        float m_VapourPressure;
        
        public HammerPathPointResultData(){}

        // Data Access Methods
        public int Pipe
        {
            get { return m_PipeIndex; }
            set { m_PipeIndex = value;}
        }
        public float NodeOrPercentDistance
        {
            get { return m_NodeIndexOrDistance; }
            set { m_NodeIndexOrDistance = value; }
        }
        public float Distance
        {
            get { return m_Distance; }
            set { m_Distance = value; }
        }
        public float Elevation
        {
            get { return m_Elevation; }
            set { m_Elevation = value; }
        }
        public float InitialHead
        {
            get { return m_InitialHead; }
            set { m_InitialHead = value; }
        }
        public float MaxHead
        {
            get { return m_MaxHead; }
            set { m_MaxHead = value; }
        }
        public float MinHead
        {
            get { return m_MinHead; }
            set { m_MinHead = value; }
        }
        public float MaxVolume
        {
            get { return m_MaxVolume; }
            set { m_MaxVolume = value; }
        }
        public float VapourPressure
        {
            get { return m_VapourPressure; }
            set { m_VapourPressure = value; }
        }
    }
}
