using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using Syrofen.Idaho.HAMMER.Integration.Support;
using Syrofen.Calculations.Hammer.Support;

namespace Syrofen.Calculations.Hammer.TransientEngineReader
{
	#region NodeResult Class

	/// <summary>
	/// One node's record series. All nine lists grow together, one entry per record, so the same
	/// position in each list refers to the same time step.
	/// </summary>
	public class NodeResult
	{
		public int nodeIndex;
		public int nodeID;
		public int nodeType;

		public List<int> timeStepIndex;
		public List<float> resultValue1;
		public List<float> resultValue2;
		public List<float> resultValue3;
		public List<float> resultValue4;
		public List<float> resultValue5;
		public List<float> resultValue6;
		public List<float> resultValue7;
		public List<float> resultValue8;

		public NodeResult()
		{
			timeStepIndex = new List<int>(1000);
			resultValue1 = new List<float>(1000);
			resultValue2 = new List<float>(1000);
			resultValue3 = new List<float>(1000);
			resultValue4 = new List<float>(1000);
			resultValue5 = new List<float>(1000);
			resultValue6 = new List<float>(1000);
			resultValue7 = new List<float>(1000);
			resultValue8 = new List<float>(1000);
		}
	}

	#endregion

	#region HammerBinaryNodeResultsReader Class

	/// <summary>
	/// Reads fixed-size node records from the binary node results file and groups them by element
	/// ID. Each node type is noted on its first record only.
	/// </summary>
	public class HammerBinaryNodeResultsReader
	{
		#region Data Members

		private HammerUnitManager m_HammerUnitManager;
		private Hashtable m_nodeIDToTransientResultsMap;
		private HammerIndexToIDManager m_indexToIdManager;

		//NOTE - These are not perfect representations of the results available for each
		// node. It is better to check for specific results such as min and max values.
		private List<int> m_pumpIds;
		private List<int> m_turbineIds;
		private List<int> m_hydropneumaticTankIds;
		private List<int> m_airValveIds;
		private List<int> m_valveIds;
		private List<int> m_surgeTankIds;

		#endregion Data Members

		#region Constructors

		public HammerBinaryNodeResultsReader(HammerIndexToIDManager indexToIdManager, int nodeCount,
			HammerUnitManager unitManager)
		{
			m_indexToIdManager = indexToIdManager;
			m_HammerUnitManager = unitManager;
			m_nodeIDToTransientResultsMap = new Hashtable(nodeCount);
			m_pumpIds = new List<int>(10);
			m_turbineIds = new List<int>(10);
			m_hydropneumaticTankIds = new List<int>(10);
			m_airValveIds = new List<int>(10);
			m_valveIds = new List<int>(10);
			m_surgeTankIds = new List<int>(10);
		}

		#endregion Constructors

		#region File Reading

		public bool LoadAllDataFromBinaryFile(string filename)
		{
			if (!File.Exists(filename))
			{
				return false;
			}

			return LoadDataFromBinaryFile(filename);
		}

		#endregion File Reading

		#region Utilities

		/// <summary>
		/// Computes the min and max of gas head minus water level. If the list is empty, min stays
		/// at MaxValue and max stays at MinValue. The loop follows the count of the water level
		/// list, so headGasResultValues must be at least as long.
		/// </summary>
		public static void CalculatedMinMaxGasHeadMinusWaterLevel(List<float> headGasResultValues,
			List<float> waterLevelResultValues,
			out float minValue,
			out float maxValue)
		{
			minValue = Single.MaxValue;
			maxValue = Single.MinValue;
			for (int i = 0; i < waterLevelResultValues.Count; ++i)
			{
				float value = headGasResultValues[i] - waterLevelResultValues[i];
				if (value > maxValue)
				{
					maxValue = value;
				}

				if (value < minValue)
				{
					minValue = value;
				}
			}
		}

		/// <summary>
		/// Water level is pipe head minus gas head. For example, 120 - 15 gives 105.
		/// headGasResultValues must be at least as long as headPipeResultValues.
		/// </summary>
		public static List<float> CalculateWaterLevelFromPipeHead(List<float> headPipeResultValues,
			List<float> headGasResultValues)
		{
			List<float> waterLevelValues = new List<float>(headPipeResultValues.Count);
			int valueCount = headPipeResultValues.Count;
			for (int i = 0; i < valueCount; ++i)
			{
				waterLevelValues.Add(headPipeResultValues[i] - headGasResultValues[i]);
			}
			return waterLevelValues;
		}

		/// <summary>
		/// For an empty list the outputs stay at Single.MaxValue and Single.MinValue, which callers
		/// can test for.
		/// </summary>
		public static void CalculationMinMaxValuesForResult(List<float> transientResultValues,
			out float minValue,
			out float maxValue)
		{
			minValue = Single.MaxValue;
			maxValue = Single.MinValue;
			for (int i = 0; i < transientResultValues.Count; ++i)
			{
				if (transientResultValues[i] > maxValue)
				{
					maxValue = transientResultValues[i];
				}

				if (transientResultValues[i] < minValue)
				{
					minValue = transientResultValues[i];
				}
			}
		}
		#endregion Utilities

		#region Properties

		public Hashtable NodeIDToTransientResultsMap
		{
			get
			{
				return m_nodeIDToTransientResultsMap;
			}
		}

		/// <summary>
		/// Each of these properties returns a new array, so callers cannot change the internal
		/// lists.
		/// </summary>
		public int[] PumpIds
		{
			get
			{
				return m_pumpIds.ToArray();
			}
		}

		public int[] TurbineIds
		{
			get
			{
				return m_turbineIds.ToArray();
			}
		}

		public int[] HydropneumaticTankIds
		{
			get
			{
				return m_hydropneumaticTankIds.ToArray();
			}
		}

		public int[] AirValveIds
		{
			get
			{
				return m_airValveIds.ToArray();
			}
		}

		public int[] ValveIds
		{
			get
			{
				return m_valveIds.ToArray();
			}
		}

		public int[] SurgeTankIds
		{
			get
			{
				return m_surgeTankIds.ToArray();
			}
		}

		#endregion Properties

		#region Private Methods

		private bool LoadDataFromBinaryFile(string filename)
		{
			// With no index-to-ID manager, no node IDs can be resolved, so the load is treated as
			// a success that has no data.
			if (m_indexToIdManager == null)
			{
				// We don't have node info, so we won't have node data
				return true;
			}

			using (BinaryReader reader = new BinaryReader(new FileStream(filename,
				FileMode.Open,
				FileAccess.Read,
				FileShare.Read)))
			{
				// A record is 46 bytes: an int16, three int32 values and eight singles. The loop
				// keeps going while a whole record remains.
				while (reader.BaseStream.Position <= reader.BaseStream.Length - 46)
				{
					// This leading int16 is skipped.
					reader.ReadInt16();

					int nodeIndex = reader.ReadInt32();
					int nodeID = m_indexToIdManager.LookupNodeElementId(nodeIndex);
					int nodeType = reader.ReadInt32();

					NodeResult nodeResult = null;

					// IDs of zero or less are never merged or stored in the map, so each of their
					// records goes into a new NodeResult that is then thrown away.
					if (nodeID > 0)
					{
						nodeResult = (NodeResult)m_nodeIDToTransientResultsMap[nodeID];
					}

					if (nodeResult == null)
					{
						nodeResult = new NodeResult();
						nodeResult.nodeIndex = nodeIndex;
						nodeResult.nodeID = nodeID;
						nodeResult.nodeType = nodeType;

						if (nodeID > 0)
						{
							m_nodeIDToTransientResultsMap.Add(nodeID, nodeResult);

							if ((nodeType == (int)HAMMER_API_NODE_TYPE.Pump_Single_Speed) ||
								(nodeType == (int)HAMMER_API_NODE_TYPE.Pump_Variable_Speed))
							{
								m_pumpIds.Add(nodeID);
							}
							else if (nodeType == (int)HAMMER_API_NODE_TYPE.Turbine)
							{
								m_turbineIds.Add(nodeID);
							}
							else if (nodeType == (int)HAMMER_API_NODE_TYPE.Hydropneumatic_Tank_With_Air || //EPF_TANKWITHAIR
								nodeType == (int)HAMMER_API_NODE_TYPE.Hydropneumatic_Tank_No_Air_Entry || //EPF_TANKNOAIR
								nodeType == (int)HAMMER_API_NODE_TYPE.Hydropneumatic_Tank_With_Close_Air_Valve) //EPF_TANKAIRCLOSEVALVE
							{
								m_hydropneumaticTankIds.Add(nodeID);
							}
							else if (nodeType == (int)HAMMER_API_NODE_TYPE.Air_Valve)
							{
								m_airValveIds.Add(nodeID);
							}
							else if (nodeType == (int)HAMMER_API_NODE_TYPE.Valve)
							{
								m_valveIds.Add(nodeID);
							}
							else if (nodeType == (int)HAMMER_API_NODE_TYPE.Surge_Tank_Without_Air)
							{
								m_surgeTankIds.Add(nodeID);
							}
						}
					}

					// All types
					nodeResult.timeStepIndex.Add(reader.ReadInt32());

					// Multiple fields, depending on resultType:
					// HGL and EGL
					// Pump Specific - see below
					// Turbine Specific - see below
					// Air Valve - minVolume, maxVolume, minHead, maxHead, minMass, maxMass, minAirFlowOut, maxAirFlowOut
					// Valve - flow?, headLoss?, percentOpening?, NotSure, NotSure, NotSure, NotSure, NotSure
					// Hydropneumatic Tank - min volume, max volume, min head, max head, min mass, max mass, min gas head, max gas head
					// - this provides enough data to calculate the min and max water level
					// Surge Tank - HGL and EGL

					// NOTE - The following pump/turbine headGains and flows do not represent
					// min and max values. They may be swapped!
					// Pump
					// - suction head, discharge head, headGain, suction flow, discharge flow,
					// flow, NotSure, NotSure
					// Turbine
					// - suction head, discharge head, headGain, suction flow, discharge flow,
					// flow, NotSure, NotSure
					nodeResult.resultValue1.Add(reader.ReadSingle());
					nodeResult.resultValue2.Add(reader.ReadSingle());
					nodeResult.resultValue3.Add(reader.ReadSingle());
					nodeResult.resultValue4.Add(reader.ReadSingle());
					nodeResult.resultValue5.Add(reader.ReadSingle());
					nodeResult.resultValue6.Add(reader.ReadSingle());
					nodeResult.resultValue7.Add(reader.ReadSingle());
					nodeResult.resultValue8.Add(reader.ReadSingle());
				}

				reader.Close();
			}

			return true;
		}

		#endregion Private Methods

		#region Private Properties

		private HammerUnitManager UnitManager
		{
			get
			{
				return m_HammerUnitManager;
			}
		}

		#endregion Private Properties
	}

	#endregion
}
