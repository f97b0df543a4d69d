using System;
using System.Globalization;
using System.Security.Permissions;
using Syrofen.Calculations.Hammer.Support; //For HammerUnitManager
using Syrofen.Domain.ModelingObjects;
using Syrofen.Domain;
using Syrofen.Support.Support;
using Syrofen.Idaho.HAMMER.Integration.Support;

namespace Syrofen.Calculations.Hammer.TransientEngineReader
{
    /// <summary>
    /// Base result data. Subclasses represent Node, Pipe 
    /// and Valve calculation engine results.
    /// </summary>
    public class HammerResultData
    {
        #region Instance Fields

        private HammerUnitManager m_UnitManager;
        /// <summary>
        /// This is static, so one ID map is shared by every reader and result object in the
        /// process. It must be set before reading version 2 files.
        /// </summary>
        static private HammerIndexToIDManager m_HammerIndexToIdManager;

        #endregion Instance Fields

        public HammerResultData(HammerUnitManager unitManager)
        {
            m_UnitManager = unitManager;
        }

        /// <summary>
        /// This guarantees a decimal separator, so 5 is written as "5.0", while 5.5 stays
        /// unchanged.
        /// </summary>
        public static string FormatNumberAsJava(float val)
        {
            //Formats the value with the invariant culture and always includes 
            //a decimal separator, as expected by the native engine.

            string ret = val.ToString(CultureInfo.InvariantCulture);
            if (ret.IndexOf(NumberFormatInfo.InvariantInfo.NumberDecimalSeparator) < 0)
                ret += NumberFormatInfo.InvariantInfo.NumberDecimalSeparator + "0";
            return ret;
        }

        public static HammerIndexToIDManager HammerIndexToIdManager
        {
            get { return m_HammerIndexToIdManager; }
            set { m_HammerIndexToIdManager = value; }
        }
        /// <summary>
        /// Converts the specified ID to the corresponding node 
        /// label, if the label can be determined; otherwise, the 
        /// original element ID is returned.
        /// </summary>
        /// <param name="domainDataSet">The IDomainDataSet object 
        /// containing the specified elementID.</param>
        /// <param name="elementID">The short ID, assigned by the 
        /// FlexUnits engine, of the object whose label to 
        /// retrieve.</param>
        /// <returns>The label of the node, or the originally 
        /// specified ID.</returns>
        protected string ConvertNodeDomainElementIdToLabel(
            IDomainDataSet domainDataSet, int elementID)
        {
            return ConvertDomainElementIDToLabel(domainDataSet, elementID);
        }

        /// <summary>
        /// Converts the specified ID to the corresponding pipe 
        /// label, if the label can be determined; otherwise, the 
        /// original element ID is returned.
        /// </summary>
        /// <param name="domainDataSet">The IDomainDataSet object 
        /// containing the specified elementID.</param>
        /// <param name="elementID">The short ID, assigned by the 
        /// FlexUnits engine, of the object whose label to 
        /// retrieve.</param>
        /// <returns>A string.</returns>
        protected string ConvertPipeDomainElementIdToLabel(
            IDomainDataSet domainDataSet, int elementID)
        {
            return ConvertDomainElementIDToLabel(domainDataSet, elementID);
        }

        /// <summary>
        /// Converts the specified ID to the corresponding support 
        /// label, if the label can be determined; otherwise, the 
        /// original element ID is returned.
        /// </summary>
        /// <param name="domainDataSet">The IDomainDataSet object 
        /// containing the specified elementID.</param>
        /// <param name="elementID">The short ID, assigned by the 
        /// FlexUnits engine, of the object whose label to 
        /// retrieve.</param>
        /// <returns>A string.</returns>
        protected string ConvertSupportElementIDToLabel(
            IDomainDataSet domainDataSet, int elementID)
        {
            // Without a data set, the raw ID text is returned. With one, the label field is read
            // with no check that the element exists.
            if (domainDataSet != null)
            {
                IField LabelField = ((IModelingElementManager)domainDataSet.ProfileManager).ModelingElementField("Label");
                return (string)LabelField.GetValue(elementID);
            }
            else
                return elementID.ToString();
        }

        /// <summary>
        /// Converts a node endpoint ID from the calc engine into 
        /// separate pipe and node ID ints.
        /// </summary>
        /// <param name="endPointID">A string of two ints separated 
        /// by a colon, representing a pipe and node endpoint
        /// identifier.</param>
        /// <param name="pipeID">A pipe ID.</param>
        /// <param name="nodeID">A node end point ID.</param>
        protected void GetPipeAndNodeIDs(string endPointID, out int pipeID,
            out int nodeID)
        {
            endPointID = GetRawTokenString(endPointID);

            string[] tokens = endPointID.Split(':');

            pipeID = int.Parse(tokens[0], CultureInfo.InvariantCulture);
            nodeID = int.Parse(tokens[1], CultureInfo.InvariantCulture);

            // Both IDs are passed through the index map when one is set. Without a map, they are
            // returned unchanged.
            nodeID = TranslateNodeID(nodeID);
            pipeID = TranslatePipeID(pipeID);
        }

        /// <summary>
        /// The ID is expected as "pipe:distance". A trailing percent sign is accepted, so "12:50%"
        /// yields pipe 12 and distance 50. Only the pipe ID is translated.
        /// </summary>
        protected void GetPipeIDAndDistancePercent(string pointID
                                                   , out int pipeID
                                                   , out float distance)
        {
            pointID = GetRawTokenString(pointID);

            string[] tokens = pointID.Split(new char[] { ':' });

            pipeID = int.Parse(tokens[0], CultureInfo.InvariantCulture);

            pipeID = TranslatePipeID(pipeID);

            // Only a percent sign in the last position is stripped. One placed elsewhere makes the
            // parse throw.
            if (tokens[1].IndexOf('%') >= 0)
                tokens[1] = tokens[1].Substring(0, tokens[1].Length - 1);

            distance = float.Parse(tokens[1], CultureInfo.InvariantCulture);
        }

        protected int TranslatePipeID(int pipeIdentifier)
        {
            if (HammerIndexToIdManager != null)
                pipeIdentifier = HammerIndexToIdManager.LookupPipeElementId(pipeIdentifier);

            return pipeIdentifier;
        }

        protected int TranslateNodeID(int nodeIdentifier)
        {
            if (HammerIndexToIdManager != null)
                nodeIdentifier = HammerIndexToIdManager.LookupNodeElementId(nodeIdentifier);

            return nodeIdentifier;
        }

        protected string GetRawTokenString(string token)
        {
            // Only one quote is removed from each end, after trimming.
            token = token.Trim();

            if (token.StartsWith("\""))
                token = token.Substring(1);

            if (token.EndsWith("\""))
                token = token.Substring(0, token.Length - 1);

            return token;
        }

        //pressure should always be a storage unit (SI) so don't convert back and forth
        protected float AdjustPressureBasedOnSpecificGravity(float pressure,
                                                              float specificGravityFromEngine)
        {
            return UnitManager.ConvertPressureHeadToStorageUnitValue(pressure
                                                                       , GetSpecificGravityToUse(specificGravityFromEngine)
                                                                      );
        }

        #region Unit conversion methods

        protected float ConvertToStorageUnitValue(HammerUnitCategory dimension, float val)
        {
            return UnitManager.ConvertToStorageUnitValue(dimension, val);
        }

        protected double ConvertToStorageUnitValue(HammerUnitCategory dimension, double val)
        {
            return UnitManager.ConvertToStorageUnitValue(dimension, val);
        }

        #endregion

        protected HammerUnitManager UnitManager
        {
            get { return m_UnitManager; }
        }

        protected HammerIndexToIDManager IndexToIdManager
        {
            get { return m_HammerIndexToIdManager;}
        }

        private float GetSpecificGravityToUse(float specificGravityFromEngine)
        {
            // The engine's specific gravity is used unchanged.
            return specificGravityFromEngine; // WaterTools - always uses the water engine SG
        }

        private string ConvertDomainElementIDToLabel(IDomainDataSet domainDataSet,
                                                      int elementID)
        {
            // Unknown IDs and a null data set fall back to the numeric ID as text.
            if (domainDataSet != null && domainDataSet.Exists(elementID))
            {
                int elementTypeCode = domainDataSet.DomainElementTypeID(elementID);

                IField labelField = domainDataSet.FieldManager.ModelingElementField("Label",
                    ModelingElementType.DomainElement, elementTypeCode);

                return (string)labelField.GetValue(elementID);
            }
            else
                return elementID.ToString();
        }
    }
}
