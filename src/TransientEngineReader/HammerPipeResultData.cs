/*
 * Holds one pipe's static description, parsed from a single comma-separated result line, plus
 * running flow, velocity, head, pressure and gas volume extremes. ParseResultText reads the fields
 * in a fixed order after token 0 and translates the pipe and end node ids. It replaces the end
 * node ids with the Index of the matching node results, so node results must already be mapped by
 * their translated ids before any pipe line is parsed. It returns the translated pipe id and
 * stores the caller's pipe index, which path points later read through Index.
 */
using System;
using System.Globalization;
using System.Collections;
using Syrofen.Support.User;
using Syrofen.Support.Support;
using Syrofen.Domain;
using Syrofen.Calculations.Support;
using Syrofen.Calculations.Hammer.Support;

namespace Syrofen.Calculations.Hammer.TransientEngineReader
{
    public class HammerPipeResultData : HammerResultData, IHammerPipeResultData, IHammerPipeExtremes, IHammerExtremes
    {
        int m_PipeIndex;
        int m_ElementID;
        int m_PointCount;
        string m_Label;
        int m_LowNode;
        int m_HighNode;
        float m_Length;
        float m_Diameter;
        float m_hwCoeff;
        float m_SmoothCoeff;
        float m_WaveSpeed;
        float m_SubDivs;
        float m_Velocity;
        float m_WaveSpeedAdjustment;
        float m_LengthAdjustment;
        bool m_CheckValve;

        // Extremes
        float m_MaxFlow = float.MinValue;
        float m_MinFlow = float.MaxValue;
        float m_MaxVelocity = float.MinValue;
        float m_MinVelocity = float.MaxValue;
        float m_MaxHead = float.MinValue;
        float m_MinHead = float.MaxValue;
        float m_MaxPressure = float.MinValue;
        float m_MinPressure = float.MaxValue;
        /// <summary>
        /// The gas volume type defaults to vapor and is replaced outright by UpdateGasVolumeType,
        /// so the last call wins instead of any min or max rule.
        /// </summary>
        HammerVolumeType m_GasVolumeType = HammerVolumeType.Vapor;
        float m_MaxGasVolume = float.MinValue;

        public HammerPipeResultData(HammerUnitManager unitManager) : base(unitManager) {}
        /// <summary>
        /// Each call overwrites every parsed field and leaves the extremes and PointCount
        /// untouched, so parsing a second line into the same object replaces the first description
        /// only.
        /// </summary>
        public int ParseResultText(IDomainDataSet domainDataSet, string resultTextLine, int pipeIndex, IDictionary nodeIDToNodeMap)
        {
            // Split on commas only; a line with too few fields throws IndexOutOfRangeException
            // when a missing token is read.
            string[] tokens = resultTextLine.Split(new char[]{','});

            int pos = 1;

            // the pipe's id
            m_ElementID = int.Parse(GetRawTokenString(tokens[pos++]), CultureInfo.InvariantCulture);
            
            // adjust low and high node ids
            int lowNodeId = int.Parse(GetRawTokenString(tokens[pos++]), CultureInfo.InvariantCulture);
            int highNodeId = int.Parse(GetRawTokenString(tokens[pos++]), CultureInfo.InvariantCulture);

            m_ElementID = TranslatePipeID(m_ElementID);
            lowNodeId = TranslateNodeID(lowNodeId);
            highNodeId = TranslateNodeID(highNodeId);

			// Only positive translated pipe ids get a domain label lookup; others are labelled
			// with the bare number.
			if( m_ElementID > 0 )
			{
				string pipeLabel = ConvertPipeDomainElementIdToLabel( domainDataSet, m_ElementID );
				m_Label = $"{m_ElementID}:{pipeLabel}";
			}
			else
			{
			    m_Label = m_ElementID.ToString(CultureInfo.InvariantCulture);
			}
			
            // A node id absent from the map yields null, so reading Index throws
            // NullReferenceException; the stored values are node indexes, not ids.
            m_LowNode = ((IHammerNodeResultData)nodeIDToNodeMap[lowNodeId]).Index;
            m_HighNode = ((IHammerNodeResultData)nodeIDToNodeMap[highNodeId]).Index;
            
            // the pipe's length
            m_Length = float.Parse(tokens[pos++], CultureInfo.InvariantCulture);
            // Length, diameter, wave speed and velocity go through storage unit conversion; the
            // two coefficients and the subdivision count are kept as parsed.
            m_Length = this.ConvertToStorageUnitValue(HammerUnitCategory.Length, m_Length);
            
            // the pipe's diameter
            m_Diameter = float.Parse(tokens[pos++], CultureInfo.InvariantCulture);
            m_Diameter = this.ConvertToStorageUnitValue(HammerUnitCategory.Diameter, m_Diameter);

            // the hwoChezyCoeff
            m_hwCoeff = float.Parse(tokens[pos++], CultureInfo.InvariantCulture);
            // the smoothCoeff
            m_SmoothCoeff = float.Parse(tokens[pos++], CultureInfo.InvariantCulture);
            
            float waveSpeed = float.Parse(tokens[pos++], CultureInfo.InvariantCulture);
            m_WaveSpeed = this.ConvertToStorageUnitValue(HammerUnitCategory.Velocity, waveSpeed);
            
            // the number of subdivisions
            m_SubDivs = float.Parse(tokens[pos++], CultureInfo.InvariantCulture);

            // the velocity
            float velocity = float.Parse(tokens[pos++], CultureInfo.InvariantCulture);
            m_Velocity = this.ConvertToStorageUnitValue(HammerUnitCategory.Velocity, velocity);

            // the pipe's check valve
            m_CheckValve = int.Parse(tokens[pos++], CultureInfo.InvariantCulture) == 1 ? true : false;

            // the pipe's wave speed adjustment - convert from percent to fraction
            m_WaveSpeedAdjustment = float.Parse(tokens[pos++], CultureInfo.InvariantCulture) / 100.0f;
            // the pipe's length adjustment - convert from percent to fraction
            m_LengthAdjustment = float.Parse(tokens[pos++], CultureInfo.InvariantCulture) / 100.0f;

            m_PipeIndex = pipeIndex;

            return m_ElementID;
        }

		#region IHammerPipeResultData
        public int Index
        {
            get
            {
                return m_PipeIndex;
            }
        }
        public int ElementID
        {
            get { return m_ElementID; }
        }
        public string Label
        {
            get { return m_Label; }
        }
        public int LowNode
        {
            get { return m_LowNode; }
        }
        public int HighNode
        {
            get { return m_HighNode; }
        }
        public float Length
        {
            get { return m_Length; }
        }
        public float Diameter
        {
            get { return m_Diameter; }
        }
        public float HWCoeff
        {
            get { return m_hwCoeff; }
        }
        public float SmoothCoeff
        {
            get { return m_SmoothCoeff; }
        }
        public float WaveSpeed
        {
            get { return m_WaveSpeed; }
        }
        public float SubDivs
        {
            get { return m_SubDivs; }
        }
        public float Velocity
        {
            get { return m_Velocity; }
        }
        public bool CheckValve
        {
            get
            {
                return m_CheckValve;
            }
        }
        /// <summary>
        /// These two have setters, so a caller can replace the parsed fractions after
        /// ParseResultText.
        /// </summary>
        public float WaveSpeedAdjustment
        {
            get { return m_WaveSpeedAdjustment; }
            set { m_WaveSpeedAdjustment = value; }
        }
        public float LengthAdjustment
        {
            get { return m_LengthAdjustment; }
            set { m_LengthAdjustment = value; }
        }
		#endregion
        /// <summary>
        /// ParseResultText never sets this, so it stays zero until a caller assigns it.
        /// </summary>
        public int PointCount
        {
            get { return m_PointCount; }
            set { m_PointCount = value; }
        }

        #region IHammerPipeExtremes
        /// <summary>
        /// Each update keeps the larger or smaller of the new value and the held one; for example
        /// flows 3, -2 and 5 sent to both flow updates leave MaxFlow at 5 and MinFlow at -2.
        /// </summary>
        public void UpdateMaxFlow(float value)
        {
            m_MaxFlow = Math.Max(value, m_MaxFlow);
        }
        public void UpdateMinFlow(float value)
        {
            m_MinFlow = Math.Min(value, m_MinFlow);
        }
        public void UpdateMaxVelocity(float value)
        {
            m_MaxVelocity = Math.Max(value, m_MaxVelocity);
        }
        public void UpdateMinVelocity(float value)
        {
            m_MinVelocity = Math.Min(value, m_MinVelocity);
        }
        public void UpdateMaxHead(float value)
        {
            m_MaxHead = Math.Max(value, m_MaxHead);
        }
        public void UpdateMaxPressure(float value)
        {
            m_MaxPressure = Math.Max(value, m_MaxPressure);
        }
        public void UpdateMinPressure(float value)
        {
            m_MinPressure = Math.Min(value, m_MinPressure);
        }
        public void UpdateMinHead(float value)
        {
            m_MinHead = Math.Min(value, m_MinHead);
        }
        public void UpdateGasVolumeType(HammerVolumeType value)
        {
            m_GasVolumeType = value;
        }
        public void UpdateMaxGasVolume(float value)
        {
            m_MaxGasVolume = Math.Max(value, m_MaxGasVolume);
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
        public float MaxHead
        {
            get { return m_MaxHead; }
        }
        public float MinHead
        {
            get { return m_MinHead; }
        }
        public float MaxPressure
        {
            get { return m_MaxPressure; }
        }
        public float MinPressure
        {
            get { return m_MinPressure; }
        }
        public HammerVolumeType VolumeType
        {
            get { return m_GasVolumeType; }
        }
        public float MaxVolume
        {
            get { return m_MaxGasVolume; }
        }
        #endregion
    }
}
