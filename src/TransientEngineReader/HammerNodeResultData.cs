/*
 * Holds one node's static description, read from a single comma-separated result line, plus
 * running pressure and head extremes. ParseResultText fills the description and returns the
 * translated node id, which callers can use as the key for this object. Pipes and path points look
 * the node up by that key and store its Index. The Update methods can be called any number of
 * times afterwards, each keeping the larger or smaller of the new value and the one already held.
 */
using System;
using System.Globalization;
using Syrofen.Support.User;
using Syrofen.Support.Support;
using Syrofen.Domain;
using Syrofen.Calculations.Support;
using Syrofen.Calculations.Hammer.Support;

namespace Syrofen.Calculations.Hammer.TransientEngineReader
{
    public class HammerNodeResultData : HammerResultData, IHammerNodeResultData, IHammerNodeExtremes, IHammerExtremes
    {
        int m_NodeIndex;
        int m_ElementID;
        string m_Label;
        string m_Category;
        string m_Type;
        string m_Code;
        float m_Elevation;
        float m_BranchPipes;
        float m_VapourPressure;
        float m_MaxVolume;
        GeometryPoint m_Location = GeometryPoint.Empty;
        HammerVolumeType m_VolumeType;

        // Extremes
        float m_MaxPressure = float.MinValue;
        float m_MinPressure = float.MaxValue;
        float m_MaxHead = float.MinValue;
        float m_MinHead = float.MaxValue;

        public HammerNodeResultData(HammerUnitManager unitManager) : base(unitManager){}
		
        public int ParseResultText(IDomainDataSet domainDataSet, string resultTextLine, int nodeIndex, float specificGravity, float volumeFactor)
        {
            string[] tokens = resultTextLine.Split(new char[]{','});

            // Token 0 is skipped and the fields are then read strictly in order, so one missing or
            // extra field shifts every later value, and a short line throws
            // IndexOutOfRangeException.
            int pos = 1;

            // the node's id
            m_ElementID = int.Parse(GetRawTokenString(tokens[pos++]), CultureInfo.InvariantCulture);
            m_ElementID = TranslateNodeID(m_ElementID);
			// Only positive translated ids are looked up in the domain data set to build an
			// id:label text; zero or negative ids are labelled with the bare number.
			if( m_ElementID > 0 )
			{
				string strNodeLabel = ConvertNodeDomainElementIdToLabel( domainDataSet, m_ElementID );
				m_Label = $"{m_ElementID}:{strNodeLabel}";
			}
			else
			{
				m_Label = m_ElementID.ToString( CultureInfo.InvariantCulture );
			}
            
            // the node's category
            m_Category = GetRawTokenString(tokens[pos++]);
            // the node's type
            m_Type = GetRawTokenString(tokens[pos++]);

            // the node's elevation
            float elevation = float.Parse(tokens[pos++], CultureInfo.InvariantCulture);
            // Elevation and location go through storage unit conversion, while the branch pipe
            // count is kept as parsed.
            m_Elevation = this.ConvertToStorageUnitValue(HammerUnitCategory.Elevation, elevation);

            // the node's location
            double x = double.Parse(tokens[pos++], CultureInfo.InvariantCulture);
            m_Location.X = this.ConvertToStorageUnitValue(HammerUnitCategory.Length, x);
            double y = double.Parse(tokens[pos++], CultureInfo.InvariantCulture);
            m_Location.Y = this.ConvertToStorageUnitValue(HammerUnitCategory.Length, y);
            
            // the node's branching pipes
            m_BranchPipes = float.Parse(tokens[pos++], CultureInfo.InvariantCulture);

            m_VapourPressure = float.Parse(tokens[pos++], CultureInfo.InvariantCulture);
            // Vapour pressure is adjusted for specific gravity instead of going through the unit
            // conversion used for the other measures.
            m_VapourPressure = this.AdjustPressureBasedOnSpecificGravity(m_VapourPressure, specificGravity);

            // The raw volume is divided by volumeFactor before conversion; with float division a
            // factor of zero gives infinity rather than an exception.
            float maxVolume = float.Parse(tokens[pos++], CultureInfo.InvariantCulture) / volumeFactor;
            m_MaxVolume = this.ConvertToStorageUnitValue(HammerUnitCategory.Volume, maxVolume);

            // This is to determine if whether the Max Gas Volume is given in terms of
            // Air or Vapor
            if (String.Compare(GetRawTokenString(tokens[pos++]), "Air", true) == 0)
            {
                this.m_VolumeType = HammerVolumeType.Air;
            }
            else
            {
                m_VolumeType = HammerVolumeType.Vapor;
            }

            // The code field is only trimmed, not passed through GetRawTokenString like the other
            // text fields.
            m_Code = tokens[pos++].Trim();

            m_NodeIndex = nodeIndex;

            return m_ElementID;
        }

        #region IHammerNodeResultData Members

		// properties used when filling a dataset

        public int Index
        {
            get
            {
                return m_NodeIndex;
            }
        }
        public int ElementID
        {
            get { return m_ElementID; }
        }
        public HammerVolumeType VolumeType
        {
            get { return m_VolumeType;}
        }

		// properties used when displaying information in the GUI
        public string Label
        {
            get { return m_Label; }
        }
        public string Category
        {
            get { return m_Category; }
        }
        public string Type
        {
            get { return m_Type; }
        }
        public string Code
        {
            get { return m_Code; }
        }
        public float Elevation
        {
            get { return m_Elevation; }
        }
        public float BranchPipes
        {
            get { return m_BranchPipes; }
        }
        public float VapourPressure
        {
            get { return m_VapourPressure; }
        }
        public float MaxVolume
        {
            get { return m_MaxVolume; }
        }
        public GeometryPoint Location
        {
            get { return m_Location; }
        }
        #endregion

        #region IHammerNodeExtremes
        public void UpdateMaxPressure(float value)
        {
            m_MaxPressure = Math.Max(value, m_MaxPressure);
        }
        public void UpdateMinPressure(float value)
        {
            m_MinPressure = Math.Min(value, m_MinPressure);
        }
        public void UpdateMaxHead(float value)
        {
            m_MaxHead = Math.Max(value, m_MaxHead);
        }
        public void UpdateMinHead(float value)
        {
            m_MinHead = Math.Min(value, m_MinHead);
        }
        public float MaxPressure
        {
            get { return m_MaxPressure; }
        }
        public float MinPressure
        {
            get { return m_MinPressure; }
        }
        public float MaxHead
        {
            get { return m_MaxHead; }
        }
        public float MinHead
        {
            get { return m_MinHead; }
        }
        #endregion
    }
}
