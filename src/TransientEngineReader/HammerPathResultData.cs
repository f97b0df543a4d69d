/*
 * Builds one path's result from a series of comma-separated lines, one ParseResultText call per
 * point, each call adding a HammerPathPointResultData to an ordered list. The label is formed from
 * the first line only. Each line's pipe and node ids become the Index values of pipe and node
 * results through the maps passed in, so those maps must already hold every id referenced. Points
 * are read back by position through GetNumberOfPoints and GetPathPointsDataItem.
 */
using System;
using System.Collections;
using System.Globalization;
using Syrofen.Support.User;
using Syrofen.Support.Support;
using Syrofen.Domain;
using Syrofen.Calculations.Support;
using Syrofen.Calculations.Hammer.Support;

namespace Syrofen.Calculations.Hammer.TransientEngineReader
{
    public class HammerPathResultData : HammerResultData, IHammerPathResultData
    {
        string m_Label;
        ArrayList m_Points;

        public HammerPathResultData(HammerUnitManager unitManager) : base(unitManager){}
        public void ParseResultText(IDomainDataSet domainDataSet, string[] tokens,
            float volumeFactor, IDictionary pipeIDToPipeMap,
            IDictionary nodeIDToNodeMap)
        {
            // skip the path number
            int posLine = 1;
            // The label is built only on the first call; later lines step past token 1 without
            // reading it.
            if (m_Label == null)
            {
                int pathId = int.Parse(GetRawTokenString(tokens[posLine]), CultureInfo.InvariantCulture);
                // When the shared id manager is set, the path number from the file is replaced by
                // the element id it maps to before labelling.
                if (HammerResultData.HammerIndexToIdManager != null)
                {
                    pathId = HammerResultData.HammerIndexToIdManager.LookupPathElementId(pathId);
                }
                m_Label = $"{pathId.ToString()}:{this.ConvertSupportElementIDToLabel(domainDataSet, pathId)}";
            }
            posLine++;

            HammerPathPointResultData newPathPoint = new HammerPathPointResultData();
            int pipeId;

            // special case: it's the last point in the path and
            // no distance along the path is given
            if (tokens[posLine].IndexOf("%") >= 0) // it's the highest endpoint
            {
                float pipeDistPercent;
                GetPipeIDAndDistancePercent(tokens[posLine++], out pipeId, out pipeDistPercent);
                // save the negative percent distance
                newPathPoint.NodeOrPercentDistance = -pipeDistPercent;
            }
            else
            {
                int dummy;
                GetPipeAndNodeIDs(tokens[posLine++], out pipeId, out dummy);
                // save the positive index of the node
                newPathPoint.NodeOrPercentDistance = ((IHammerNodeResultData)nodeIDToNodeMap[dummy]).Index;
            }
            // The pipe is looked up on both branches, so a pipe id missing from the map throws
            // here the same way.
            newPathPoint.Pipe = ((IHammerPipeResultData)pipeIDToPipeMap[pipeId]).Index;


            //distance along the path
            float distanceAlongPath = float.Parse(tokens[posLine++], CultureInfo.InvariantCulture);
            newPathPoint.Distance = this.ConvertToStorageUnitValue(HammerUnitCategory.Length, distanceAlongPath);
            //elevation in the path
            float elevation = float.Parse(tokens[posLine++], CultureInfo.InvariantCulture);
            newPathPoint.Elevation = this.ConvertToStorageUnitValue(HammerUnitCategory.Elevation, elevation);
            //initial head
            float iHead = float.Parse(tokens[posLine++], CultureInfo.InvariantCulture);
            newPathPoint.InitialHead = this.ConvertToStorageUnitValue(HammerUnitCategory.Elevation, iHead);
            //max head in path
            float maxHead = float.Parse(tokens[posLine++], CultureInfo.InvariantCulture);
            newPathPoint.MaxHead = this.ConvertToStorageUnitValue(HammerUnitCategory.Elevation, maxHead);
            //min head in path
            float minHead = float.Parse(tokens[posLine++], CultureInfo.InvariantCulture);
            newPathPoint.MinHead = this.ConvertToStorageUnitValue(HammerUnitCategory.Elevation, minHead);
            //max gas/vapor volume in path
            float maxVol = float.Parse(tokens[posLine++], CultureInfo.InvariantCulture) / volumeFactor;
            newPathPoint.MaxVolume = this.ConvertToStorageUnitValue(HammerUnitCategory.Volume, maxVol);
            // The last field is converted as a pressure and stored in VapourPressure.
            float maxPressure = float.Parse(tokens[posLine++], CultureInfo.InvariantCulture);
            newPathPoint.VapourPressure = this.ConvertToStorageUnitValue(HammerUnitCategory.Pressure, maxPressure);

            Points.Add(newPathPoint);
        }

        // Data Access Methods
        public string Label
        {
            get { return m_Label; }
        }

        // IHammerPathResultData Implmentation

        // Methods
        public int GetNumberOfPoints()
        {
            return Points.Count;
        }
        public IHammerPathPointsResultData GetPathPointsDataItem(int index)
        {
            return (IHammerPathPointsResultData) (Points[index]);
        }

        /// <summary>
        /// Created on first use, so a path with no parsed lines reports zero points; an index out
        /// of range passed to GetPathPointsDataItem throws ArgumentOutOfRangeException.
        /// </summary>
        ArrayList Points
        {
            get
            {
                if (m_Points == null)
                {
                    m_Points = new ArrayList();
                }

                return m_Points;
            }
        }
    }
}
