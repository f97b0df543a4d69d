/*
 * Reads the per-point transient results from a binary engine results file and exposes each point's
 * values as read-only properties. ReadPointData works through the file pipe by pipe. For each pipe
 * it resolves the pipe and its two end nodes through the supplied maps, stores the adjustment
 * factors and point count on the pipe's result object, then builds one HammerPointResultData per
 * point and appends it to the caller's list. Lengths, heads, volumes, flows, velocities and
 * coordinates go through the shared HammerUnitManager as they are read, and pressures are also
 * combined with the file's specific gravity. Afterwards the properties return stored fields,
 * except InitialPressure, IsEndPoint and the two volume-split properties, which derive their
 * values.
 */
using System;
using System.IO;
using System.Collections;
using System.Globalization;

using Syrofen.Support.Support;
using Syrofen.Calculations.Hammer.Support; //For HammerUnitManager
using Syrofen.Domain.ModelingObjects;
using Syrofen.Calculations.Support;

namespace Syrofen.Calculations.Hammer.TransientEngineReader
{
    /// <summary>
    /// ReadPointData fills instances through their private fields, so the properties expose no
    /// setters.
    /// </summary>
    public class HammerPointResultData : HammerResultData, IHammerPointResultData, IHammerPathPointsResultData
    {
        #region private static readonly

        /// <summary>
        /// InitialPressure divides a head by this value, so 23.103218 becomes 10.
        /// </summary>
        private const float PRESSURE_FACTOR = 2.3103218F; // feet/PSI (PSI * 2.31 = Feet)

        #endregion

        #region instance variables

        /// <summary>
        /// The specific gravity of the file the point was read from, which InitialPressure needs
        /// after reading.
        /// </summary>
        float m_SystemSpecificGravity;

        /// <summary>
        /// NaN marks that no initial pressure was stored, and InitialPressure then computes one
        /// from head, elevation and specific gravity.
        /// </summary>
        private float m_InitialPressure = float.NaN;
        HammerVolumeType m_VolumeType;
        int m_Collapses;
        int m_NumberOfPoints;
        float m_CurrentVolume;
        float m_MaxFlow;
        float m_MinFlow;
        float m_MaxVelocity;
        float m_MinVelocity;
        float m_MaxPressure;
        float m_MinPressure;
        GeometryPoint m_Location = GeometryPoint.Empty;
        int m_PipeIndex;
        /// <summary>
        /// Holds a node index of zero or more for the first and last point of a pipe, and a negated
        /// distance value for interior points; IsEndPoint tests the sign.
        /// </summary>
        float m_NodeIndexOrDistance;
        float m_Distance;
        float m_Elevation;
        float m_InitialHead;
        float m_MaxHead;
        float m_MinHead;
        float m_MaxVolume;
        float m_VapourPressure;

        #endregion

        #region construction

        /// <summary>
        /// The base class keeps the unit manager, and AdjustPressureBasedOnSpecificGravity uses it
        /// for the pressure conversions.
        /// </summary>
        public HammerPointResultData( HammerUnitManager unitManager )
            : base( unitManager )
        {
        }

        #endregion construction

        #region static methods

        /// <summary>
        /// Reads every pipe block from the reader's current position and appends its points to
        /// points in file order. The pipe and node maps must already hold an entry for every ID in
        /// the file, and specificGravity is copied to each point for the pressure conversions and
        /// for InitialPressure.
        /// </summary>
        public static void ReadPointData(BinaryReader reader
                                         , float specificGravity
                                         , IDictionary pipeIDToPipeMap
                                         , IDictionary nodeIDToNodeMap
                                         , ArrayList points
                                         , HammerUnitManager unitManager
                                         ) 
        {
            byte region = reader.ReadByte();

            int version = 2; // Version 2 files store element IDs as integer offsets.
            byte majorVersion = reader.ReadByte();
            // Only a major version byte of exactly 2 selects integer offsets; any other value
            // falls back to fixed-width text IDs.
            bool isVersion2File = majorVersion == version;

            int numberOfPipes = reader.ReadInt32();
            for( int j = 0; j < numberOfPipes; j++ )
            {
                int pipeID, startNodeID, endNodeID;

                if( isVersion2File )
                {
                    int pipeIDOffset = reader.ReadInt32();
                    int startNodeIDOffset = reader.ReadInt32();
                    int endNodeIDOffset = reader.ReadInt32();

                    // Offsets are translated through the static HammerIndexToIdManager shared by
                    // all result data, so it has to be assigned before a version 2 file is read.
                    pipeID = HammerIndexToIdManager.LookupPipeElementId(pipeIDOffset);
                    startNodeID = HammerIndexToIdManager.LookupNodeElementId(startNodeIDOffset);
                    endNodeID = HammerIndexToIdManager.LookupNodeElementId(endNodeIDOffset);
                }
                else
                {
                    // Each ID is six characters; Trim removes any padding whitespace before the
                    // invariant-culture parse, so "  42  " gives 42.
                    char[] PipeId = reader.ReadChars( 6 );
                    char[] StartNodeId = reader.ReadChars( 6 );
                    char[] EndNodeId = reader.ReadChars( 6 );

                    pipeID = int.Parse( new string( PipeId ).Trim(), CultureInfo.InvariantCulture );
                    startNodeID = int.Parse( new string( StartNodeId ).Trim(), CultureInfo.InvariantCulture );
                    endNodeID = int.Parse( new string( EndNodeId ).Trim(), CultureInfo.InvariantCulture );
                }


                HammerPipeResultData engineData = (HammerPipeResultData)pipeIDToPipeMap[pipeID];

                // The node map entries supply the indexes that the end points store, not the node
                // IDs themselves.
                int startNodeIndex = ((IHammerNodeResultData)nodeIDToNodeMap[startNodeID]).Index;
                int endNodeIndex = ((IHammerNodeResultData)nodeIDToNodeMap[endNodeID]).Index;

                int pointCount = reader.ReadInt32();
                // A byte of 1 means air and any other value means vapour, the same rule used for
                // each point below.
                HammerVolumeType startVolumeType = reader.ReadByte() == 1 ? HammerVolumeType.Air : HammerVolumeType.Vapor;
                HammerVolumeType endVolumeType = reader.ReadByte() == 1 ? HammerVolumeType.Air : HammerVolumeType.Vapor;

                // Both values are stored as fractions, so a stored 98 becomes 0.98 on the pipe
                // result.
                float waveSpeedAdjustment = (float)reader.ReadSingle() / 100; // It is a value like 98 percent.
                float lengthAdjustment = (float)reader.ReadSingle() / 100; // It is a value like 98 percent.
                engineData.WaveSpeedAdjustment = waveSpeedAdjustment;
                engineData.LengthAdjustment = lengthAdjustment;
                engineData.PointCount = pointCount;
                // Each point record is read field by field in a fixed order, so adding, removing
                // or reordering a read shifts every later field and every later pipe block.
                for( int i = 0; i < pointCount; i++ )
                {
                    // Every point carries its own copy of the point count, specific gravity and
                    // pipe index, because NumberOfPoints, InitialPressure and Pipe need them after
                    // reading.
                    HammerPointResultData pointData = new HammerPointResultData( unitManager );
                    pointData.m_NumberOfPoints = pointCount;
                    pointData.m_SystemSpecificGravity = specificGravity;
                    pointData.m_PipeIndex = engineData.Index;
                    
                    // The first and last points replace this value with node indexes here, and
                    // interior points replace it with the distance parsed below. With a pointCount
                    // of 1, the i == 0 branch wins and the point takes the start node index.
                    pointData.m_NodeIndexOrDistance = -reader.ReadSingle();
                    if( i == 0 )
                    {
                        pointData.m_NodeIndexOrDistance = startNodeIndex;
                    }
                    else if( i == pointCount - 1 )
                    {
                        pointData.m_NodeIndexOrDistance = endNodeIndex;
                    }
                    float distanceFactor = reader.ReadSingle();
                    // Lengths and coordinates use the Length category and head values use
                    // Elevation, so each value is converted to its own storage unit before it is
                    // stored.
                    pointData.m_Distance = unitManager.ConvertToStorageUnitValue( HammerUnitCategory.Length, distanceFactor );

                    float elevationFactor = reader.ReadSingle();
                    pointData.m_Elevation = unitManager.ConvertToStorageUnitValue( HammerUnitCategory.Elevation, elevationFactor );

                    float initialHeadFactor = pointData.m_InitialHead = reader.ReadSingle();
                    pointData.m_InitialHead = unitManager.ConvertToStorageUnitValue( HammerUnitCategory.Elevation, initialHeadFactor );

                    float maxHeadFactor = reader.ReadSingle();
                    pointData.m_MaxHead = unitManager.ConvertToStorageUnitValue( HammerUnitCategory.Elevation, maxHeadFactor );

                    float minHeadFactor = reader.ReadSingle();
                    pointData.m_MinHead = unitManager.ConvertToStorageUnitValue( HammerUnitCategory.Elevation, minHeadFactor );

                    float maxVolumeFactor = reader.ReadSingle();
                    pointData.m_MaxVolume = unitManager.ConvertToStorageUnitValue( HammerUnitCategory.Volume, maxVolumeFactor );

                    float currentVolumeFactor = reader.ReadSingle();
                    pointData.m_CurrentVolume = unitManager.ConvertToStorageUnitValue( HammerUnitCategory.Volume, currentVolumeFactor );

                    // The collapse count is stored as read, with no unit conversion.
                    int collapses = reader.ReadInt32();
                    pointData.m_Collapses = collapses;
                    // Vapour pressure and the max and min pressures go through the pressure-head
                    // conversion with the file's specific gravity, not a plain category
                    // conversion.
                    pointData.m_VapourPressure = pointData.AdjustPressureBasedOnSpecificGravity( reader.ReadSingle(), specificGravity );

                    double locationXFactor = reader.ReadSingle();
                    pointData.m_Location.X = unitManager.ConvertToStorageUnitValue( HammerUnitCategory.Length, locationXFactor ); // RTL

                    double locationYFactor = reader.ReadSingle();
                    pointData.m_Location.Y = unitManager.ConvertToStorageUnitValue( HammerUnitCategory.Length, locationYFactor ); // UP

                    float maxFlowFactor = reader.ReadSingle();
                    pointData.m_MaxFlow = unitManager.ConvertToStorageUnitValue( HammerUnitCategory.Flow, maxFlowFactor );

                    float minFlowFactor = reader.ReadSingle();
                    pointData.m_MinFlow = unitManager.ConvertToStorageUnitValue( HammerUnitCategory.Flow, minFlowFactor );

                    float maxVelocityFactor = reader.ReadSingle();
                    pointData.m_MaxVelocity = unitManager.ConvertToStorageUnitValue( HammerUnitCategory.Velocity, maxVelocityFactor );

                    float minVelocityFactor = reader.ReadSingle();
                    pointData.m_MinVelocity = unitManager.ConvertToStorageUnitValue( HammerUnitCategory.Velocity, minVelocityFactor );

                    pointData.m_MaxPressure = pointData.AdjustPressureBasedOnSpecificGravity( reader.ReadSingle(), specificGravity );
                    pointData.m_MinPressure = pointData.AdjustPressureBasedOnSpecificGravity( reader.ReadSingle(), specificGravity );

                    // The six-character distance text is read for every point to keep the stream
                    // aligned, but it is parsed only for interior points, so end points keep their
                    // node index.
                    char[] distanceFactorChar = reader.ReadChars( 6 );
                    if( i > 0 && i < pointCount - 1 )
                    {
                        float fDistanceFactor = float.Parse( new string( distanceFactorChar ).Trim(), CultureInfo.InvariantCulture ); // e.g. 100.000000
                        pointData.m_NodeIndexOrDistance = -fDistanceFactor; // Indicates this is a distance not a node ID.
                    }

                    byte volumeType = reader.ReadByte();
                    if( volumeType == 1 ) // 1 if volume is air, otherwise vapour.
                    {
                        pointData.m_VolumeType = HammerVolumeType.Air;
                    }
                    else
                    {
                        pointData.m_VolumeType = HammerVolumeType.Vapor;
                    }

                    // Points are appended pipe by pipe, and from the start node to the end node
                    // within each pipe.
                    points.Add( pointData );
                }
            }
        }

        #endregion

        public HammerVolumeType VolumeType
        {
            get { return m_VolumeType; }
        }

        public int Collapses
        {
            get { return m_Collapses; }
        }

        public int NumberOfPoints
        {
            get { return m_NumberOfPoints; }
        }

        public float CurrentVolume
        {
            get { return m_CurrentVolume; }
        }

        public float MaxFlow
        {
            get { return m_MaxFlow; }
        }

        public float MinFlow
        {
            get { return m_MinFlow; }
        }

        public float MaxVelocity
        {
            get { return m_MaxVelocity; }
        }

        public float MinVelocity
        {
            get { return m_MinVelocity; }
        }

        public float MaxPressure
        {
            get { return m_MaxPressure; }
        }

        public float MinPressure
        {
            get { return m_MinPressure; }
        }

        public float InitialPressure
        {
            get
            {
                // The result is computed on each call and not cached: (InitialHead - Elevation) x
                // specific gravity / PRESSURE_FACTOR. For example, head 100, elevation 30 and
                // gravity 1.0 give 70 / 2.3103218, about 30.30.
                if( float.IsNaN( m_InitialPressure ) )
                {
                    float initialHead = InitialHead - Elevation;
                    float waterDensity = m_SystemSpecificGravity;
                    float initialPressure = initialHead * waterDensity;
                    float initialPressurePSI = initialPressure / PRESSURE_FACTOR;

                    return initialPressurePSI;
                }
                return m_InitialPressure;
            }
        }

        public GeometryPoint Location
        {
            get { return m_Location; }
        }

        public int Pipe
        {
            get { return m_PipeIndex; }
        }

        public float NodeOrPercentDistance
        {
            get { return m_NodeIndexOrDistance; }
        }

        /// <summary>
        /// True for the first and last points, whose field holds a node index of zero or more;
        /// interior points hold a negated distance.
        /// </summary>
        public bool IsEndPoint
        {
            get { return m_NodeIndexOrDistance >= 0; }
        }

        public float Distance
        {
            get { return m_Distance; }
        }

        public float Elevation
        {
            get { return m_Elevation; }
        }

        public float InitialHead
        {
            get { return m_InitialHead; }
        }

        public float MaxHead
        {
            get { return m_MaxHead; }
        }

        public float MinHead
        {
            get { return m_MinHead; }
        }

        public float MaxVolume
        {
            get { return m_MaxVolume; }
        }

        public float MaxVaporVolume
        {
            // Splits MaxVolume by VolumeType: a vapour point returns MaxVolume here while
            // MaxAirVolume returns 0, and an air point does the reverse.
            get
            {
                if( VolumeType != HammerVolumeType.Vapor )
                {
                    return 0;
                }
                else
                {
                    return MaxVolume;
                }
            }
        }

        public float MaxAirVolume
        {
            get
            {
                if( VolumeType != HammerVolumeType.Air )
                {
                    return 0;
                }
                else
                {
                    return MaxVolume;
                }
            }
        }

        public float VapourPressure
        {
            get { return m_VapourPressure; }
        }
    }
}
