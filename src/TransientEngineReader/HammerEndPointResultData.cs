/*
 * Holds the results at one pipe end: the pipe and node it belongs to, initial head, maximum and
 * minimum pressure, and an upsurge ratio. ParseResultText splits a comma-separated line and skips
 * token 0. It resolves the pipe/node token to indexes through the given maps, then converts head
 * and both pressures to storage units. The properties are read-only, so this call is the only way
 * the values get set.
 */
using System;
using System.Globalization;
using System.Collections;
using Syrofen.Calculations.Hammer.Support;

namespace Syrofen.Calculations.Hammer.TransientEngineReader
{
	#region Imported HAMMER Code
	/// <remarks>The following code is imported from the HAMMER project.</remarks>
	public class HammerEndPointResultData : HammerResultData, IHammerEndPointResultData
	{
		private int m_PipeIndex;
		private int m_NodeIndex;
		private float m_InitialHead;
		private float m_MaxPressure;
		private float m_MinPressure;
		private float m_UpsurgeRatio;

		public HammerEndPointResultData(HammerUnitManager unitManager) : base(unitManager)
		{
		}

		public void ParseResultText(string resultTextLine,
									IDictionary pipeIDToPipeMap,
									IDictionary nodeIDToNodeMap)
		{
			// Tokens follow a fixed order from index 1: pipe/node, initial head, max pressure, min
			// pressure, upsurge ratio.
			string[] tokens = resultTextLine.Split(',');
			int index = 1;

			// Parse PipeID and NodeID
			int pipeIdentifier;
			int nodeIdentifier;
			GetPipeAndNodeIDs(tokens[index++],
							  out pipeIdentifier,
							  out nodeIdentifier);
			m_PipeIndex = ((IHammerPipeResultData)pipeIDToPipeMap[pipeIdentifier]).Index;
			m_NodeIndex = ((IHammerNodeResultData)nodeIDToNodeMap[nodeIdentifier]).Index;

			// Parse initialHead
			m_InitialHead = Single.Parse(tokens[index++],
										 CultureInfo.InvariantCulture);
			// Head is converted as an elevation, while the two pressures below use the pressure
			// category.
			m_InitialHead = ConvertToStorageUnitValue(HammerUnitCategory.Elevation, m_InitialHead);

			// Parse maxPressure
			m_MaxPressure = Single.Parse(tokens[index++],
										 CultureInfo.InvariantCulture);
			m_MaxPressure = ConvertToStorageUnitValue(HammerUnitCategory.Pressure, m_MaxPressure);

			// Parse minPressure
			m_MinPressure = Single.Parse(tokens[index++],
										 CultureInfo.InvariantCulture);
			// The upsurge ratio parsed next is kept as read, with no unit conversion.
			m_MinPressure = ConvertToStorageUnitValue(HammerUnitCategory.Pressure, m_MinPressure);

			// Parse maxUpsurge
			m_UpsurgeRatio = Single.Parse(tokens[index++],
										  CultureInfo.InvariantCulture);
		}

		public int Pipe
		{
			get
			{
				return m_PipeIndex;
			}
		}

		public int Node
		{
			get
			{
				return m_NodeIndex;
			}
		}

		public float InitialHead
		{
			get
			{
				return m_InitialHead;
			}
		}

		public float MaxPressure
		{
			get
			{
				return m_MaxPressure;
			}
		}

		public float MinPressure
		{
			get
			{
				return m_MinPressure;
			}
		}

		public float UpsurgeRatio
		{
			get
			{
				return m_UpsurgeRatio;
			}
		}
	}
	#endregion
}
