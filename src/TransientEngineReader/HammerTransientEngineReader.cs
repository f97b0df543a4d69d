/*
 * Reads the result files that the transient engine writes into the calculation folder and serves
 * them through IHammerEngineResultData. Each result set is read lazily: a Loaded* property reads
 * its file on first access, and the plain property of the same name creates the empty list that
 * the reading method fills. Reads follow a dependency order: system values first, then nodes, then
 * pipes and points, then the records that refer to pipes and nodes through the ID maps. Device
 * results for pumps, turbines, tanks and valves come from one binary file. Its per-device series
 * are turned either into one item per time step or into min/max summaries. Hydropneumatic tank gas
 * pressures are worked out from tank settings looked up in the domain data set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using Syrofen.Calculations.Hammer.Support;
using Syrofen.Idaho.HAMMER.Integration.ResultImporter;
using Syrofen.Idaho.HAMMER.Integration.Support;

using Syrofen.Support.Support;
using Syrofen.Support.Units;
using Syrofen.Domain;
using Syrofen.Domain.WaterCommon;

namespace Syrofen.Calculations.Hammer.TransientEngineReader
{
	/// <summary>
	/// An instance serves one scenario and one calculation folder. Once a result list holds rows,
	/// it stays cached in its field for the reader's lifetime and its file is not read again.
	/// </summary>
	public class HammerTransientEngineReader : IHammerEngineResultData
	{
		// Raw data file names
		private const string SYSTEM_RESULT_FILENAME                  = "FORRP1.TXT";
		private const string NODE_RESULT_FILENAME                    = "FORRP2.TXT";
		private const string PIPE_RESULT_FILENAME                    = "FORRP3.TXT";
		private const string ENDPOINT_RESULT_FILENAME                = "FORRP4.TXT";
		private const string PATH_RESULT_FILENAME                    = "FORRP5.TXT";
		/// <summary>
		/// Text fallback for the history data, read only when loading FORRPT1.TMP reports failure;
		/// the animation pair below works the same way with FORRPT4.TMP and FORRP10.TXT.
		/// </summary>
		private const string HISTORY_RESULT_FILENAME_TEXT            = "FORRP6.TXT";
		private const string HISTORY_RESULT_FILENAME_BINARY          = "FORRPT1.TMP";
		/// <summary>
		/// Binary point file; ReadPointData opens it directly with File.OpenRead rather than
		/// through OpenEngineTextFile.
		/// </summary>
		private const string POINTS_RESULT_FILENAME                  = "FORBIN7.TMP";
		private const string ANIMATION_RESULT_FILENAME_BINARY        = "FORRPT4.TMP";
		private const string ANIMATION_RESULT_FILENAME_TEXT          = "FORRP10.TXT";
		private const string FORCE_HISTORY_RESULT_FILENAME           = "FORRP11.TXT";
		private const string FORCE_MAX_HISTORY_RESULT_FILENAME       = "FORRP12.TXT";
		
		private const string TRANSIENT_NODE_RESULT_FILENAME_BINARY   = "FORRPT3.TMP"; //same for all transient node element types;

		/// <summary>
		/// Used for the ID resolution done while parsing, and for the alternative and calculation
		/// option fields read for hydropneumatic tanks.
		/// </summary>
		IDomainDataSet m_DomainDataSet = null;
		string m_CalculationPath = null;
		HammerUnitManager m_HammerUnitManager = null;
		UnitSystemOptions m_DataUnits = null;
		/// <summary>
		/// Holds the trimmed third comma-separated field of each row of the system file, in file
		/// order, so an item's position in the list is its HammerSystemItem value.
		/// </summary>
		ArrayList m_SystemData = null;
		ArrayList m_Nodes = null;
		/// <summary>
		/// Keyed by the element ID each node row returns. Pipe, point, end point, path, history,
		/// animation and force records resolve their nodes through it, so nodes must be loaded
		/// before any of those.
		/// </summary>
		Hashtable m_NodeIdToNodeMap = null;
		ArrayList m_Pipes = null;
		/// <summary>
		/// Keyed by the element ID each pipe row returns; the end point, path, history, animation
		/// and point readers resolve pipes through it.
		/// </summary>
		Hashtable m_PipeIdToPipeMap = null;
		ArrayList m_EndPoints = null;
		ArrayList m_Paths = null;
		ArrayList m_Histories = null;
		ArrayList m_Points = null;
		ArrayList m_AnimationList = null;
		ArrayList m_ForceHistories = null;
		ArrayList m_ForceMaxHistories = null;
		/// <summary>
		/// Maps a device ID to the NodeResult read from the binary device file. Each NodeResult
		/// holds a timeStepIndex list and parallel value series resultValue1 to resultValue5, and
		/// what each series means depends on the device type.
		/// </summary>
		Hashtable m_transientNodeData = null;
		/// <summary>
		/// The four domain fields below are looked up on first use and then reused for every tank.
		/// </summary>
		IField m_elevationField = null;
		IField m_levelTypeField = null;
		IField m_meanLiquidLevelField = null;
		IField m_tankTypeField = null;
		/// <summary>
		/// Null until ReadTransientNodeData runs. The GetNumberOf* device methods and the Create*
		/// builders trigger that read, while the Get*Ids methods only return whatever array is
		/// current.
		/// </summary>
		int[] m_pumpIds = null;
		int[] m_turbineIds = null;
		int[] m_hydropneumaticTankIds = null;
		int[] m_airValveIds = null;
		int[] m_valveIds = null;
		int[] m_surgeTankIds = null;
		/// <summary>
		/// Set by the constructor; selects the scenario whose alternatives and calculation options
		/// are consulted.
		/// </summary>
		int m_scenarioID = -1;
		/// <summary>
		/// Zero means not yet fetched; see LiquidGravity and AtmosphericPressure.
		/// </summary>
		double m_liquidGravity = 0.0;
		double m_atmosphericPressure = 0.0;

		/// <summary>
		/// Only stores its arguments; no file is opened until a result is requested. The
		/// index-to-ID manager goes onto HammerResultData's static property, where
		/// ReadTransientNodeData later passes it on, so a reader built afterwards replaces it for
		/// every user of that property.
		/// </summary>
		public HammerTransientEngineReader(IDomainDataSet domainDataSet, int scenarioID, string calculationPath, HammerUnitManager hammerUnitManager, HammerIndexToIDManager indexToIdManager)
		{
			m_DomainDataSet = domainDataSet;
			m_scenarioID = scenarioID;
			m_CalculationPath = calculationPath;
			m_HammerUnitManager = hammerUnitManager;
			// Starts as a default UnitSystemOptions, and nothing in this class changes it
			// afterwards.
			m_DataUnits = new UnitSystemOptions();
			HammerResultData.HammerIndexToIdManager = indexToIdManager;
		}

		#region IHammerEngineResultData Members

		public HammerUnitManager UnitManager
		{
			get
			{
				return m_HammerUnitManager;
			}
		}

		public UnitSystemOptions DataUnits
		{
			get
			{
				return m_DataUnits;
			}
		}

		public int GetNumberOfTimesteps()
		{
			// Parsed as an invariant-culture integer. If the system file lacks that row, the empty
			// string makes int.Parse throw a FormatException, unlike GetSystemDataItemAsInt, which
			// yields 0.
			return int.Parse(GetSystemDataItem(HammerSystemItem.NumberOfTimesteps), CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Reading LoadedNodes loads the node file on the first call. A file with only its header
		/// leaves the list null, which gives 0 here and a fresh read on the next call.
		/// </summary>
		public int GetNumberOfNodes()
		{
			if (LoadedNodes != null)
			{
				return LoadedNodes.Count;
			}
			
			return 0;
		}

		public int GetNumberOfPipes()
		{
			if (LoadedPipes != null)
			{
				return LoadedPipes.Count;
			}

			return 0;
		}

		/// <summary>
		/// The first call reads the binary device file, which sets all six device ID arrays at
		/// once, so the other device counters then skip the read.
		/// </summary>
		public int GetNumberOfPumps()
		{
			if (m_pumpIds == null)
			{
				// A missing binary file still leaves the arrays set, though empty, so the Length
				// below gives 0 rather than failing.
				ReadTransientNodeData();
			}

			return m_pumpIds.Length;
		}

		public int GetNumberOfTurbines()
		{
			if (m_turbineIds == null)
			{
				ReadTransientNodeData();
			}

			return m_turbineIds.Length;
		}

		public int GetNumberOfHydropneumaticTanks()
		{
			if (m_hydropneumaticTankIds == null)
			{
				ReadTransientNodeData();
			}

			return m_hydropneumaticTankIds.Length;
		}

		public int GetNumberOfAirValves()
		{
			if (m_airValveIds == null)
			{
				ReadTransientNodeData();
			}

			return m_airValveIds.Length;
		}

		public int GetNumberOfValves()
		{
			if (m_valveIds == null)
			{
				ReadTransientNodeData();
			}

			return m_valveIds.Length;
		}

		public int GetNumberOfSurgeTanks()
		{
			if (m_surgeTankIds == null)
			{
				ReadTransientNodeData();
			}

			return m_surgeTankIds.Length;
		}

		/// <summary>
		/// Returns null until a device count or a Create* builder has triggered
		/// ReadTransientNodeData.
		/// </summary>
		public int[] GetPumpIds()
		{
			return m_pumpIds;
		}

		public int[] GetTurbineIds()
		{
			return m_turbineIds;
		}

		public int[] GetHydropneumaticTankIds()
		{
			return m_hydropneumaticTankIds;
		}

		public int[] GetAirValveIds()
		{
			return m_airValveIds;
		}

		public int[] GetValveIds()
		{
			return m_valveIds;
		}

		public int[] GetSurgeTankIds()
		{
			return m_surgeTankIds;
		}

		/// <summary>
		/// Loading end points first loads nodes and pipes, because the end point records are
		/// resolved against both ID maps.
		/// </summary>
		public int GetNumberOfEndPoints()
		{
			if (LoadedEndPoints != null)
			{
				return LoadedEndPoints.Count;
			}

			return 0;
		}
		
		public int GetNumberOfPaths()
		{
			if (LoadedPaths != null)
			{
				return LoadedPaths.Count;
			}

			return 0;
		}

		/// <summary>
		/// Also 0 when neither the binary nor the text history file could be loaded, because
		/// m_Histories then stays null.
		/// </summary>
		public int GetNumberOfHistories()
		{
			if (LoadedHistories != null)
			{
				return LoadedHistories.Count;
			}

			return 0;
		}
		
		/// <summary>
		/// Points are read together with pipes, so this call can load the pipe file as well.
		/// </summary>
		public int GetNumberOfPoints()
		{
			if (LoadedPoints != null)
			{
				return LoadedPoints.Count;
			}

			return 0;
		}

		public int GetNumberOfForceHistories()
		{
			if (LoadedForceHistories != null)
			{
				return LoadedForceHistories.Count;
			}

			return 0;
		}

		public int GetNumberOfForceMaxHistories()
		{
			if (LoadedForceMaxHistories != null)
			{
				return LoadedForceMaxHistories.Count;
			}

			return 0;
		}
		
		/// <summary>
		/// Each entry of the animation list is one animation time step.
		/// </summary>
		public int GetNumberOfAnimationTimesteps()
		{
			if (LoadedAnimationList != null)
			{
				return LoadedAnimationList.Count;
			}

			return 0;
		}

		public int GetNumberOfUnits()
		{
			return m_HammerUnitManager.GetUnitCount();
		}

		/// <summary>
		/// Returns the cached list itself, not a copy, so a caller's changes are seen by later
		/// lookups. It is null when the node file has no data rows.
		/// </summary>
		public IList GetAllNodeData()
		{
			return LoadedNodes;
		}

		/// <summary>
		/// Builds a new list on every call from the device series; none of the device builders
		/// cache their result.
		/// </summary>
		public List<IHammerPumpResultData> GetAllPumpResultData()
		{
			return CreateAllPumpResultData();
		}

		public List<IHammerTurbineResultData> GetAllTurbineResultData()
		{
			return CreateAllTurbineResultData();
		}

		public List<IHammerHydropneumaticTankResultData> GetAllHydropneumaticTankResultData()
		{
			return CreateAllHydropneumaticTankResultData();
		}

		public List<IHammerAirValveResultData> GetAllAirValveResultData()
		{
			return CreateAllAirValveResultData();
		}

		public List<IHammerValveResultData> GetAllValveResultData()
		{
			return CreateAllValveResultData();
		}

		public List<IHammerSurgeTankResultData> GetAllSurgeTankResultData()
		{
			return CreateAllSurgeTankResultData();
		}

		/// <summary>
		/// One item per pump per time step, flattened in pump order, so a pump with 50 steps
		/// contributes 50 consecutive entries.
		/// </summary>
		public List<IHammerTransientPumpResultData> GetAllTransientPumpResultData()
		{
			return CreateAllTransientPumpResultData();
		}

		public List<IHammerTransientTurbineResultData> GetAllTransientTurbineResultData()
		{
			return CreateAllTransientTurbineResultData();
		}

		public List<IHammerTransientHydropneumaticTankResultData> GetAllTransientHydropneumaticTankResultData()
		{
			return CreateAllTransientHydropneumaticTankResultData();
		}

		public List<IHammerTransientAirValveResultData> GetAllTransientAirValveResultData()
		{
			return CreateAllTransientAirValveResultData();
		}

		public List<IHammerTransientValveResultData> GetAllTransientValveResultData()
		{
			return CreateAllTransientValveResultData();
		}

		public List<IHammerTransientSurgeTankResultData> GetAllTransientSurgeTankResultData()
		{
			return CreateAllTransientSurgeTankResultData();
		}

		public IList GetAllPipeData()
		{
			return LoadedPipes;
		}

		public IList GetAllPointData()
		{
			return LoadedPoints;
		}

		public IList GetAllEndPointData()
		{
			return LoadedEndPoints;
		}

		/// <summary>
		/// Positional lookup in which the enum value is the data row number after the header. For
		/// example, an item whose value is 5 returns the trimmed third field of the sixth data row.
		/// Items past the end return an empty string.
		/// </summary>
		public string GetSystemDataItem(HammerSystemItem systemItem)
		{
			int systemItemIndex = (int)systemItem;

			if (systemItemIndex < LoadedSystemData.Count)
			{
				return (string)LoadedSystemData[systemItemIndex];
			}
			else
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Returns NaN when the text doesn't parse, including a missing row. Wave speed is
		/// converted as a velocity, and vapour pressure as a pressure head using the specific
		/// gravity row, both into storage units. Other items come back as parsed.
		/// </summary>
		public double GetSystemDataItemAsDouble(HammerSystemItem systemItem)
		{
			string doubleString = GetSystemDataItem(systemItem);
			double parsedDouble;

			// NumberStyles.Any also accepts thousands separators, signs, currency symbols and
			// exponents, so invariant text like 1,250 parses as 1250.
			if (double.TryParse(doubleString, NumberStyles.Any, CultureInfo.InvariantCulture, out parsedDouble))
			{
				switch (systemItem)
				{
					case HammerSystemItem.WaveSpeed:
                        parsedDouble = UnitManager.ConvertToStorageUnitValue(HammerUnitCategory.Velocity, parsedDouble);
						break;
					case HammerSystemItem.VapourPressure:
						// The nested call for specific gravity ends there because that item has no
						// case in the switch; both arguments are narrowed to float for the unit
						// manager.
						parsedDouble = UnitManager.ConvertPressureHeadToStorageUnitValue((float)parsedDouble, (float)GetSystemDataItemAsDouble(HammerSystemItem.SpecificGravity));

						break;
				}
                return parsedDouble;
			}
			else
			{
				return double.NaN;
			}
		}

		/// <summary>
		/// Any parse failure yields 0, whether the row is missing, empty or out of range, so a
		/// failed parse can't be told from a stored zero.
		/// </summary>
		public int GetSystemDataItemAsInt(HammerSystemItem systemItem)
		{
			string intString = GetSystemDataItem(systemItem);
			int parsedInt = 0;

			try
			{
				parsedInt = int.Parse(intString, CultureInfo.InvariantCulture);
			}
			catch (System.Exception)
			{
				parsedInt = 0;
			}
			return parsedInt;
		}

		public IHammerNodeResultData LookupNodeDataItem(int elementID)
		{
			// Reading LoadedNodes first loads the node file. The Hashtable indexer gives null for
			// an unknown ID, and the as-cast keeps null as the answer.
			object nodeObject = LoadedNodes == null ? null : NodeIDToNodeMap[elementID];
			return nodeObject as IHammerNodeResultData;
		}
		
		public IHammerNodeResultData GetNodeDataItem(int index)
		{
			// The index is the position in file order, not an element ID; an index out of range
			// makes ArrayList throw ArgumentOutOfRangeException.
			return (IHammerNodeResultData)LoadedNodes[index];
		}

		public IHammerPipeResultData LookupPipeDataItem(int elementID)
		{
			// Like the node lookup, but loading the pipes here also reads the point file.
			object pipeObject = LoadedPipes == null ? null : PipeIdToPipeMap[elementID];
			return pipeObject as IHammerPipeResultData;
		}

		public IHammerPipeResultData GetPipeDataItem(int index)
		{
			return (IHammerPipeResultData)LoadedPipes[index];
		}
		
		public IHammerEndPointResultData GetEndPointDataItem(int index)
		{
			// Each index-based getter casts the stored object to its interface, and each triggers
			// the lazy read of its list first.
			return (IHammerEndPointResultData)LoadedEndPoints[index];
		}

		public IHammerPathResultData GetPathDataItem(int index)
		{
			return (IHammerPathResultData)LoadedPaths[index];
		}		

		public IHammerHistoryResultData GetHistoryDataItem(int index)
		{
			return (IHammerHistoryResultData)LoadedHistories[index];
		}

		public IHammerPointResultData GetPointDataItem(int index)
		{
			return (IHammerPointResultData)LoadedPoints[index];
		}

		public IHammerForceHistoryResultData GetForceHistoryDataItem(int index)
		{
			return (IHammerForceHistoryResultData)LoadedForceHistories[index];
		}
		
		public IHammerForceHistoryResultData GetForceMaxHistoryDataItem(int index)
		{
			return (IHammerForceHistoryResultData)LoadedForceMaxHistories[index];
		}
		
		public IHammerAnimationResultData GetAnimationDataItem(int index)
		{
			return (IHammerAnimationResultData)LoadedAnimationList[index];
		}

		public IHammerUnitResultData GetUnitDataItem(int index)
		{
			// Units come from the unit manager, not from any of the result files.
			return m_HammerUnitManager.GetHammerUnit(index);
		}

		/// <summary>
		/// Folds every point's extremes into the pipe it lies on, and for points at a pipe end into
		/// that node as well. point.Pipe and the node value are list indexes, not element IDs, so
		/// the pipe and node lists must keep the order the point file refers to. Only the head and
		/// pressure extremes reach nodes; flow, velocity and gas values go to pipes alone.
		/// </summary>
		public void CalculateExtremes()
		{
			// Evaluating LoadedPoints also loads the pipes, so LoadedPipes is already filled when
			// it is indexed below.
			for (int i = 0 ; i < LoadedPoints.Count; i++)
			{
				IHammerPointResultData point = (IHammerPointResultData)LoadedPoints[i];
				
				int pipeIndex = point.Pipe;
				IHammerPipeExtremes pipeDataItem = (IHammerPipeExtremes)LoadedPipes[pipeIndex];

				// Update Pipe Extremes
				pipeDataItem.UpdateMaxHead(point.MaxHead);
				pipeDataItem.UpdateMinHead(point.MinHead);
				pipeDataItem.UpdateMaxFlow(point.MaxFlow);
				pipeDataItem.UpdateMinFlow(point.MinFlow);
				pipeDataItem.UpdateMaxVelocity(point.MaxVelocity);
				pipeDataItem.UpdateMinVelocity(point.MinVelocity);
				pipeDataItem.UpdateMaxPressure(point.MaxPressure);
				pipeDataItem.UpdateMinPressure(point.MinPressure);
				pipeDataItem.UpdateGasVolumeType(point.VolumeType);
				pipeDataItem.UpdateMaxGasVolume(point.MaxVolume);

				// Update End and Update Start for end Points
				if (point.IsEndPoint)
				{
					// At an end point this field carries the node index rather than a distance.
					// The int cast truncates, so 4.0 becomes node index 4.
					int nodeIndex = (int)point.NodeOrPercentDistance;
					IHammerNodeExtremes nodeDataItem = (IHammerNodeExtremes)LoadedNodes[nodeIndex];

					nodeDataItem.UpdateMaxHead(point.MaxHead);
					nodeDataItem.UpdateMinHead(point.MinHead);
					nodeDataItem.UpdateMaxPressure(point.MaxPressure);
					nodeDataItem.UpdateMinPressure(point.MinPressure);
				}
			}
		}
		#endregion

		#region Private Methods - Reading engine results
		private bool ReadSystemData()
		{
			// The cache is cleared first, so the SystemData accessor used by AddSystemData starts
			// a fresh list. A file with only a header leaves the field null.
			ClearSystemData();

			string filename = GetAbsoluteEngineFilename(SYSTEM_RESULT_FILENAME);

			using (StreamReader systemDataReader = OpenEngineTextFile(filename))
			{
				// First Line is header
				string systemDataLine = systemDataReader.ReadLine();

				// Peek returns -1 at the end of the stream, which ends the loop. Every row needs
				// at least three comma-separated fields, or the index below throws.
				while (systemDataReader.Peek() >= 0)
				{
					systemDataLine = systemDataReader.ReadLine();
					string[] dataFields = systemDataLine.Split(new char[] { ',' });
					// Example: the row a,b, 12.5 ,c stores the text "12.5".
					AddSystemData(dataFields[2].Trim());
				}
			}

			// Reformat wave speed and vapor pressure, when the file has their rows. SystemData is
			// counted rather than LoadedSystemData, which would read the file again while it has
			// no rows.
			if (SystemData.Count > (int)HammerSystemItem.WaveSpeed)
			{
				// Wave speed
				float waveSpeed = float.Parse(GetSystemDataItem(HammerSystemItem.WaveSpeed), CultureInfo.InvariantCulture);
				// The stored text is replaced by the formatted float, so every later reader of the
				// item sees the reformatted text. float.Parse above throws if the row isn't
				// numeric.
				SystemData[(int)HammerSystemItem.WaveSpeed] = HammerResultData.FormatNumberAsJava(waveSpeed);
			}

			if (SystemData.Count > (int)HammerSystemItem.VapourPressure)
			{
				float vaporPressure = float.Parse(GetSystemDataItem(HammerSystemItem.VapourPressure), CultureInfo.InvariantCulture);
				SystemData[(int)HammerSystemItem.VapourPressure] = HammerResultData.FormatNumberAsJava(vaporPressure);
			}

			return true;
		}

		private void AddSystemData(string systemDataString)
		{
			SystemData.Add(systemDataString);
		}

		private void ClearSystemData()
		{
			m_SystemData = null;
		}

		private bool ReadNodeData()
		{
			string filename = GetAbsoluteEngineFilename(NODE_RESULT_FILENAME);

			using (StreamReader nodeDataReader = OpenEngineTextFile(filename))
			{
				// Specific gravity and the gas volume scale factor are parsed before any node row,
				// which loads the system file if needed. Either value missing makes float.Parse
				// throw.
				float waterGravity = float. Parse(GetSystemDataItem(HammerSystemItem.SpecificGravity), CultureInfo.InvariantCulture);
				float gasVolumeScaleFactor = float.Parse(GetSystemDataItem(HammerSystemItem.VolumeScaleFactor), CultureInfo.InvariantCulture);
				
				// First Line is header
				string nodeDataLine = nodeDataReader.ReadLine();
				// resultIndex is passed to ParseResultText as the row's position. It matches the
				// node's index in Nodes because both advance once per row.
				int resultIndex = 0;

				while (nodeDataReader.Peek() >= 0)
				{
					nodeDataLine = nodeDataReader.ReadLine();

					HammerNodeResultData nodeResultData = new HammerNodeResultData(UnitManager);
					int elemendtID = nodeResultData.ParseResultText(m_DomainDataSet, nodeDataLine, resultIndex, waterGravity, gasVolumeScaleFactor);
					++resultIndex;

					Nodes.Add(nodeResultData);
					// Hashtable.Add throws ArgumentException on a repeated element ID, which ends
					// the read with the earlier nodes already added.
					NodeIDToNodeMap.Add(elemendtID, nodeResultData);
				}
			}

			return true;
		}

		/// <summary>
		/// A missing binary file leaves the ID arrays empty, so every device count is then zero;
		/// the result says whether the file was read.
		/// </summary>
		private bool ReadTransientNodeData()
		{
			string filename = GetAbsoluteEngineFilename(TRANSIENT_NODE_RESULT_FILENAME_BINARY);
			// The binary reader receives the node map's current size. That size counts only the
			// nodes already loaded, so it is 0 if no node data has been requested before.
			HammerBinaryNodeResultsReader transientNodeDataReader = new HammerBinaryNodeResultsReader(HammerResultData.HammerIndexToIdManager, NodeIDToNodeMap.Count, UnitManager);
			bool loaded = transientNodeDataReader.LoadAllDataFromBinaryFile(filename);
			// All seven fields are overwritten together, so a second call replaces the earlier
			// device results as one set.
			m_transientNodeData = transientNodeDataReader.NodeIDToTransientResultsMap;
			m_pumpIds = transientNodeDataReader.PumpIds;
			m_turbineIds = transientNodeDataReader.TurbineIds;
			m_hydropneumaticTankIds = transientNodeDataReader.HydropneumaticTankIds;
			m_airValveIds = transientNodeDataReader.AirValveIds;
			m_valveIds = transientNodeDataReader.ValveIds;
			m_surgeTankIds = transientNodeDataReader.SurgeTankIds;

			return loaded;
		}

		private bool ReadPipeData()
		{
			string filename = GetAbsoluteEngineFilename(PIPE_RESULT_FILENAME);

			using (StreamReader pipeDataReader = OpenEngineTextFile(filename))
			{
				// First Line is header
				string pipeDataLine = pipeDataReader.ReadLine();
				int resultIndex = 0;

				while (pipeDataReader.Peek() >= 0)
				{
					pipeDataLine = pipeDataReader.ReadLine();
					HammerPipeResultData pipeResultData = new HammerPipeResultData(UnitManager);
					// Each row is resolved against NodeIDToNodeMap, so nodes must be loaded first;
					// LoadedPipes arranges that before calling here.
					int elemendtID = pipeResultData.ParseResultText(m_DomainDataSet, pipeDataLine, resultIndex, NodeIDToNodeMap);
					++resultIndex;
					
					Pipes.Add(pipeResultData);
					// As with nodes, a repeated pipe element ID makes Hashtable.Add throw.
					PipeIdToPipeMap.Add(elemendtID, pipeResultData);
				}
			}

			return true;
		}

		private bool ReadEndpointData()
		{
			string filename = GetAbsoluteEngineFilename(ENDPOINT_RESULT_FILENAME);

			using (StreamReader endpointDataReader = OpenEngineTextFile(filename))
			{
				// First Line is header
				string endpointDataLine = endpointDataReader.ReadLine();

				while (endpointDataReader.Peek() >= 0)
				{
					endpointDataLine = endpointDataReader.ReadLine();

					HammerEndPointResultData endPointResultData = new HammerEndPointResultData(UnitManager);

					// Rows are resolved against both maps. End points get no ID map of their own
					// and are reached by index only.
					endPointResultData.ParseResultText(endpointDataLine, PipeIdToPipeMap, NodeIDToNodeMap);

					EndPoints.Add(endPointResultData);
				}
			}
			return true;
		}

		private bool ReadPathData()
		{
			string filename = GetAbsoluteEngineFilename(PATH_RESULT_FILENAME);

			using (StreamReader pathDataReader = OpenEngineTextFile(filename))
			{
				// The gas volume scale factor applies to every path row; a missing or non-numeric
				// system row makes float.Parse throw before any path is built.
				float gasVolumeScaleFactor = float.Parse(GetSystemDataItem(HammerSystemItem.VolumeScaleFactor), CultureInfo.InvariantCulture);				
				
				HammerPathResultData hammerPathResultData = null;
				string pathName,
					   tempPathName = string.Empty;

				// First Line is header
				string pathDataLine = pathDataReader.ReadLine();
				
				while (pathDataReader.Peek() >= 0)
				{
					pathDataLine = pathDataReader.ReadLine();

					string[] dataFields = pathDataLine.Split(new char[] { ',' });
					
					// Field 1 is path number
					pathName = dataFields[1];

					// Create path when we get the next path
					if (string.Compare(pathName, tempPathName, true) != 0)
					{
						hammerPathResultData = new HammerPathResultData(UnitManager);
						Paths.Add(hammerPathResultData);
						tempPathName = pathName;
					}
					
					// Every row, including the one that opened the path, is parsed into the
					// current path object, so a path gathers all of its consecutive rows.
					hammerPathResultData.ParseResultText(m_DomainDataSet, dataFields, gasVolumeScaleFactor, PipeIdToPipeMap, NodeIDToNodeMap);
				}
			}

			return true;
		}

		private bool ReadHistoryData()
		{
			// The reader gets both ID maps, so pipes and nodes must already be loaded;
			// LoadedHistories arranges that.
			HammerHistoryResultDataReader reader = new HammerHistoryResultDataReader(PipeIdToPipeMap, NodeIDToNodeMap, UnitManager);

			float gasVolumeScaleFactor = float.Parse(GetSystemDataItem(HammerSystemItem.VolumeScaleFactor), CultureInfo.InvariantCulture);		
			float flowScaleFactor =	float.Parse(GetSystemDataItem(HammerSystemItem.FlowScaleFactor), CultureInfo.InvariantCulture);
			
			string filename = GetAbsoluteEngineFilename(HISTORY_RESULT_FILENAME_BINARY);
			// The binary file is tried first. If that load reports failure, the text file is tried
			// with the same scale factors.
			bool success = reader.LoadAllDataFromBinaryFile(filename, gasVolumeScaleFactor, flowScaleFactor);

			if (!success)
			{
				filename = GetAbsoluteEngineFilename(HISTORY_RESULT_FILENAME_TEXT);
				success = reader.LoadAllDataFromTextFile(filename, gasVolumeScaleFactor, flowScaleFactor);
			}

			if (success)
			{
				// Only a successful load replaces the field. After two failures m_Histories stays
				// null, the count reports 0, and the next access tries both files again.
				m_Histories = reader.Histories;
			}

			return success;
		}

		private bool ReadPointData()
		{
			string filename = GetAbsoluteEngineFilename(POINTS_RESULT_FILENAME);
			// Unlike the text readers, a missing file surfaces as File.OpenRead's own
			// FileNotFoundException, without the localized message.
			FileStream fileStream = File.OpenRead(filename);
			BinaryReader dataReader = new BinaryReader(fileStream);

			// Disposing the BinaryReader also closes the FileStream it wraps.
			using (dataReader)
			{
				float specificGravity = float.Parse(GetSystemDataItem(HammerSystemItem.SpecificGravity), CultureInfo.InvariantCulture);
				// Points are resolved through the pipe map and appended to the Points list, so the
				// pipes must be loaded first.
				HammerPointResultData.ReadPointData(dataReader, specificGravity, PipeIdToPipeMap, NodeIDToNodeMap, Points, UnitManager);
			}
			return true;
		}

		private bool ReadAnimationData()
		{
			HammerAnimationResultDataReader reader = new HammerAnimationResultDataReader(PipeIdToPipeMap, NodeIDToNodeMap, UnitManager);

			float gasVolumeScaleFactor = float.Parse(GetSystemDataItem(HammerSystemItem.VolumeScaleFactor), CultureInfo.InvariantCulture);		
			float flowScaleFactor =	float.Parse(GetSystemDataItem(HammerSystemItem.FlowScaleFactor), CultureInfo.InvariantCulture);
			
			string filename = GetAbsoluteEngineFilename(ANIMATION_RESULT_FILENAME_BINARY);
			// Same fallback as the history data: binary first, then the text file, with the list
			// left null if both fail.
			bool success = reader.LoadAllDataFromBinaryFile(filename, gasVolumeScaleFactor, flowScaleFactor);

			if (!success)
			{
				filename = GetAbsoluteEngineFilename(ANIMATION_RESULT_FILENAME_TEXT);
				success = reader.LoadAllDataFromTextFile(filename, gasVolumeScaleFactor, flowScaleFactor);
			}

			if (success)
			{
				m_AnimationList = reader.AnimationList;
			}

			return success;
		}

		private bool ReadForceHistoriesData()
		{
			string filename = GetAbsoluteEngineFilename(FORCE_HISTORY_RESULT_FILENAME);

			using (StreamReader forceHistoryReader = OpenEngineTextFile(filename))
			{
				HammerForceHistoryResultData hammerForceHistoryResultData = null;
                // Keys are the raw block number strings, untrimmed, so " 3" and "3" would count as
                // different blocks.
                IDictionary forceHistoryIdMap = new Hashtable();
				
				string blockNumber;

				// First Line is header
				string forceHistoryLine = forceHistoryReader.ReadLine();
				
				while (forceHistoryReader.Peek() >= 0)
				{
					forceHistoryLine = forceHistoryReader.ReadLine();

					string[] dataFields = forceHistoryLine.Split(new char[] { ',' });
					
					// Field 2 is block number
					blockNumber = dataFields[2];

					// Create force history when we get a new block number
					hammerForceHistoryResultData = forceHistoryIdMap[blockNumber] as HammerForceHistoryResultData;
					if (hammerForceHistoryResultData == null)
					{
						hammerForceHistoryResultData = new HammerForceHistoryResultData(UnitManager);
						ForceHistories.Add(hammerForceHistoryResultData);
						forceHistoryIdMap.Add(blockNumber, hammerForceHistoryResultData);
					}
					
					hammerForceHistoryResultData.ParseResultText(dataFields, NodeIDToNodeMap);
				}
			}

			return true;
		}

		private bool ReadForceMaxHistoriesData()
		{
			string filename = GetAbsoluteEngineFilename(FORCE_MAX_HISTORY_RESULT_FILENAME);

			using (StreamReader forceMaxHistoryReader = OpenEngineTextFile(filename))
			{
				// First Line is header
				string forceMaxHistoryLine = forceMaxHistoryReader.ReadLine();
				
				while (forceMaxHistoryReader.Peek() >= 0)
				{
					forceMaxHistoryLine = forceMaxHistoryReader.ReadLine();

					string[] dataFields = forceMaxHistoryLine.Split(new char[] { ',' });

					// One result object per data row; unlike force histories and paths, there is
					// no grouping here.
					HammerForceMaxHistoryResultData forceMaxHistoryResultData = new HammerForceMaxHistoryResultData(UnitManager);
					ForceMaxHistories.Add(forceMaxHistoryResultData);

					forceMaxHistoryResultData.ParseResultText(dataFields, NodeIDToNodeMap);
				}
			}

			return true;
		}

		#endregion

		#region Private Methods - Control access to read/process results
		private List<IHammerTransientPumpResultData> CreateAllTransientPumpResultData()
		{
			// 1000 is only the initial capacity; the list grows as needed.
			List<IHammerTransientPumpResultData> pumpTransientResults = new List<IHammerTransientPumpResultData>(1000);

			// The count reads the device file when no counter has read it yet.
			for (int index = 0; index < GetNumberOfPumps(); index++)
			{
				int pumpId = m_pumpIds[index];
				// The series are parallel: entry counter of timeStepIndex pairs with entry counter
				// of each value series.
				NodeResult rawPumpResult = (NodeResult)m_transientNodeData[pumpId];

				for (int counter = 0; counter < rawPumpResult.timeStepIndex.Count; counter++)
				{
					HammerTransientPumpResultData pumpDataItem = new HammerTransientPumpResultData();
					pumpDataItem.TimeStepIndex = rawPumpResult.timeStepIndex[counter];
					// For pumps the series are flow, speed, head in and head out, in that order.
					pumpDataItem.Flow = rawPumpResult.resultValue1[counter];
					pumpDataItem.Speed = rawPumpResult.resultValue2[counter];
					pumpDataItem.HeadIn = rawPumpResult.resultValue3[counter];
					pumpDataItem.HeadOut = rawPumpResult.resultValue4[counter];
					pumpTransientResults.Add(pumpDataItem);
				}
			}

			return pumpTransientResults;
		}

		private List<IHammerTransientTurbineResultData> CreateAllTransientTurbineResultData()
		{
			List<IHammerTransientTurbineResultData> turbineTransientResults = new List<IHammerTransientTurbineResultData>(1000);

			for (int index = 0; index < GetNumberOfTurbines(); index++)
			{
				int turbineId = m_turbineIds[index];
				NodeResult rawTurbineResult = (NodeResult)m_transientNodeData[turbineId];

				for (int counter = 0; counter < rawTurbineResult.timeStepIndex.Count; counter++)
				{
					HammerTransientTurbineResultData turbineDataItem = new HammerTransientTurbineResultData();
					turbineDataItem.TimeStepIndex = rawTurbineResult.timeStepIndex[counter];
					// Turbine series are ordered differently from pumps: gate position comes first
					// and speed third.
					turbineDataItem.WicketGatePosition = rawTurbineResult.resultValue1[counter];
					turbineDataItem.Flow = rawTurbineResult.resultValue2[counter];
					turbineDataItem.Speed = rawTurbineResult.resultValue3[counter];
					turbineDataItem.Head = rawTurbineResult.resultValue4[counter];
					turbineTransientResults.Add(turbineDataItem);
				}
			}

			return turbineTransientResults;
		}
		
		private List<IHammerTransientHydropneumaticTankResultData> CreateAllTransientHydropneumaticTankResultData()
		{
			List<IHammerTransientHydropneumaticTankResultData> hydroTransientResults = new List<IHammerTransientHydropneumaticTankResultData>(1000);
			for (int index = 0; index < GetNumberOfHydropneumaticTanks(); index++)
			{
				int hydroTankId = m_hydropneumaticTankIds[index];
				// The level type is fetched once per tank. It decides both the pressure formula
				// and whether a water level exists.
				GasVesselLevelType levelType = GetVesselLevelType(hydroTankId);

				HammerTransientHydropneumaticTankResultData hydroDataItem = null;
				NodeResult rawHydroTankResult = (NodeResult)m_transientNodeData[hydroTankId];
				
				for (int counter = 0; counter < rawHydroTankResult.timeStepIndex.Count; counter++)
				{
					hydroDataItem = new HammerTransientHydropneumaticTankResultData();
					hydroDataItem.TimeStepIndex = rawHydroTankResult.timeStepIndex[counter];
					hydroDataItem.GasVolume = rawHydroTankResult.resultValue1[counter];
					// resultValue2 is the gas head. resultValue3 is the value the level type
					// subtracts: the water level for track-water-level tanks, while
					// ConvertGasHeadToPressure ignores it for the other types.
					hydroDataItem.GasPressure = ConvertGasHeadToPressure(hydroTankId, rawHydroTankResult.resultValue2[counter], rawHydroTankResult.resultValue3[counter]);
					
					if (levelType == GasVesselLevelType.TrackWaterLevel)
					{
						hydroDataItem.WaterLevel = rawHydroTankResult.resultValue3[counter];
					}
					else
					{
						// Not applicable
						hydroDataItem.WaterLevel = float.NaN;
					}

					// Water and air inflow come from the fourth and fifth series whatever the
					// level type.
					hydroDataItem.WaterInflow = rawHydroTankResult.resultValue4[counter];
					hydroDataItem.AirInflow = rawHydroTankResult.resultValue5[counter];
					hydroTransientResults.Add(hydroDataItem);
				}
			}
			return hydroTransientResults;
		}

		private List<IHammerTransientAirValveResultData> CreateAllTransientAirValveResultData()
		{
			List<IHammerTransientAirValveResultData> airValveTransientResults = new List<IHammerTransientAirValveResultData>(1000);

			for (int index = 0; index < GetNumberOfAirValves(); index++)
			{
				int airValveId = m_airValveIds[index];
				HammerTransientAirValveResultData airValveDataItem = null;
				NodeResult rawAirValveResult = (NodeResult)m_transientNodeData[airValveId];

				for (int counter = 0; counter < rawAirValveResult.timeStepIndex.Count; counter++)
				{
					airValveDataItem = new HammerTransientAirValveResultData();
					airValveDataItem.TimeStepIndex = rawAirValveResult.timeStepIndex[counter];
					airValveDataItem.Volume = rawAirValveResult.resultValue1[counter];
					airValveDataItem.Head = rawAirValveResult.resultValue2[counter];
					airValveDataItem.Mass = rawAirValveResult.resultValue3[counter];
					// resultValue4 is skipped for air valves; air flow out comes from
					// resultValue5.
					airValveDataItem.AirFlowOut = rawAirValveResult.resultValue5[counter];
					airValveTransientResults.Add(airValveDataItem);
				}
			}
			return airValveTransientResults;
		}

		private List<IHammerTransientValveResultData> CreateAllTransientValveResultData()
		{
			List<IHammerTransientValveResultData> valveTransientResults = new List<IHammerTransientValveResultData>(1000);
			
			for (int index = 0; index < GetNumberOfValves(); index++)
			{
				int valveId = m_valveIds[index];
				HammerTransientValveResultData valveDataItem = null;

				NodeResult rawValveResult = (NodeResult)m_transientNodeData[valveId];

				for (int counter = 0; counter < rawValveResult.timeStepIndex.Count; counter++)
				{
					valveDataItem = new HammerTransientValveResultData();
					valveDataItem.TimeStepIndex = rawValveResult.timeStepIndex[counter];
					// Valve series are percent closure, upstream HGL, downstream HGL and flow, in
					// that order.
					valveDataItem.PercentClosure = rawValveResult.resultValue1[counter];
					valveDataItem.UpHGL = rawValveResult.resultValue2[counter];
					valveDataItem.DownHGL = rawValveResult.resultValue3[counter];
					valveDataItem.Flow = rawValveResult.resultValue4[counter];
					valveTransientResults.Add(valveDataItem);
				}
			}
			return valveTransientResults;
		}

		private List<IHammerTransientSurgeTankResultData> CreateAllTransientSurgeTankResultData()
		{
			List<IHammerTransientSurgeTankResultData> surgeTankTransientResults = new List<IHammerTransientSurgeTankResultData>(1000);
			
			for (int index = 0; index < GetNumberOfSurgeTanks(); index++)
			{
				int surgeTankId = m_surgeTankIds[index];
				HammerTransientSurgeTankResultData surgeTankDataItem = null;

				NodeResult rawSurgeTankResult = (NodeResult)m_transientNodeData[surgeTankId];

				for (int counter = 0; counter < rawSurgeTankResult.timeStepIndex.Count; counter++)
				{
					surgeTankDataItem = new HammerTransientSurgeTankResultData();
					surgeTankDataItem.TimeStepIndex = rawSurgeTankResult.timeStepIndex[counter];
					// Surge tank series are level, pipe head, inflow and spill rate, in that
					// order.
					surgeTankDataItem.Level = rawSurgeTankResult.resultValue1[counter];
					surgeTankDataItem.PipeHead = rawSurgeTankResult.resultValue2[counter];
					surgeTankDataItem.Inflow = rawSurgeTankResult.resultValue3[counter];
					surgeTankDataItem.SpillRate = rawSurgeTankResult.resultValue4[counter];
					surgeTankTransientResults.Add(surgeTankDataItem);
				}
			}
			return surgeTankTransientResults;
		}

		private List<IHammerPumpResultData> CreateAllPumpResultData()
		{
			// The capacity call triggers the device file read, so m_pumpIds is set before the loop
			// reads its Length. Each pump is summarized as the min and max of its speed series
			// plus its time-step count.
			List<IHammerPumpResultData> pumpResults = new List<IHammerPumpResultData>(GetNumberOfPumps());

			for (int index = 0; index < m_pumpIds.Length; index++)
			{
				int pumpId = m_pumpIds[index];
				HammerPumpResultData pumpDataItem = new HammerPumpResultData();
				NodeResult rawPumpResult = (NodeResult)m_transientNodeData[pumpId];
				float pumpMinSpeed; //resultValue2 holds speed for each timestep
				float pumpMaxSpeed;
				
				HammerBinaryNodeResultsReader.CalculationMinMaxValuesForResult(rawPumpResult.resultValue2, out pumpMinSpeed, out pumpMaxSpeed);

				pumpDataItem.MinSpeed = pumpMinSpeed;
				pumpDataItem.MaxSpeed = pumpMaxSpeed;
				pumpDataItem.TransientResultCount = rawPumpResult.timeStepIndex.Count;
				pumpResults.Add(pumpDataItem);
			}

			return pumpResults;
		}

		private List<IHammerTurbineResultData> CreateAllTurbineResultData()
		{
			// Turbines get two min/max pairs, speed from the third series and gate position from
			// the first, plus the time-step count.
			List<IHammerTurbineResultData> turbineResults = new List<IHammerTurbineResultData>(GetNumberOfTurbines());

			for (int index = 0; index < m_turbineIds.Length; index++)
			{
				int turbineId = m_turbineIds[index];
				HammerTurbineResultData turbineDataItem = new HammerTurbineResultData();
				NodeResult rawTurbineResult = (NodeResult)m_transientNodeData[turbineId];
				float turbineMinSpeed;
				float turbineMaxSpeed;
				
				HammerBinaryNodeResultsReader.CalculationMinMaxValuesForResult(rawTurbineResult.resultValue3, out turbineMinSpeed, out turbineMaxSpeed); //resultValue3 holds speed

				turbineDataItem.MinSpeed = turbineMinSpeed;
				turbineDataItem.MaxSpeed = turbineMaxSpeed;

				float turbineMinGP;
				float turbineMaxGP;
				
				HammerBinaryNodeResultsReader.CalculationMinMaxValuesForResult(rawTurbineResult.resultValue1, out turbineMinGP, out turbineMaxGP); //resultValue1 holds gate position

				turbineDataItem.MinGatePosition = turbineMinGP;
				turbineDataItem.MaxGatePosition = turbineMaxGP;
				turbineDataItem.TransientResultCount = rawTurbineResult.timeStepIndex.Count;
				turbineResults.Add(turbineDataItem);
			}

			return turbineResults;
		}

		#region Private Methods - Utility methods

		/// <summary>
		/// The field lookups below use the reader's scenario, as GetSpecificLiquidGravity does.
		/// Each field is looked up once and then cached.
		/// </summary>
		private double GetHydroTankElevation(int hydroTankID)
		{
			// The field comes from the Physical alternative the scenario selects. The unboxing
			// cast below throws InvalidCastException unless GetValue returns a boxed double.
			if (m_elevationField == null)
			{
				IScenario scenario = (IScenario)m_DomainDataSet.ScenarioManager.Element(m_scenarioID);
				int physicalAltId =	scenario.AlternativeID("Physical");
				IAlternativeManager physicalAltMgr = m_DomainDataSet.AlternativeManager("Physical");

				m_elevationField = physicalAltMgr.AlternativeField("Physical_NodeElevation", 302, physicalAltId);
			}

			return (double)m_elevationField.GetValue(hydroTankID);
		}

		private HydroTankType GetHydroTankType(int hydroTankID)
		{
			// The tank type is read from the Hammer alternative; only the first call builds the
			// field.
			if (m_tankTypeField == null)
			{
				IScenario scenario = (IScenario)m_DomainDataSet.ScenarioManager.Element(m_scenarioID);
				int hammerAltId =	scenario.AlternativeID("Hammer");
				IAlternativeManager Hammer_AltMgr = m_DomainDataSet.AlternativeManager("Hammer");

				m_tankTypeField = Hammer_AltMgr.AlternativeField("HydroTankType", 302, hammerAltId);
			}

			return (HydroTankType)m_tankTypeField.GetValue(hydroTankID);
		}

		private GasVesselLevelType GetVesselLevelType(int hydroTankID)
		{
			HydroTankType tankType = GetHydroTankType(hydroTankID);
			
			// Surge-type tanks are treated as tracking the water level without reading their
			// LevelType. Every other type reads the LevelType field, which is built once.
			if (HydroTankType.Surge == tankType)
			{
				return GasVesselLevelType.TrackWaterLevel;
			}
			else
			{  
				if (m_levelTypeField == null)
				{
					IScenario scenario = (IScenario)m_DomainDataSet.ScenarioManager.Element(m_scenarioID);
					int hammerAltId =	scenario.AlternativeID("Hammer");
					IAlternativeManager Hammer_AltMgr = m_DomainDataSet.AlternativeManager("Hammer");
					m_levelTypeField = Hammer_AltMgr.AlternativeField("LevelType", 302, hammerAltId);
				}
			}

			return (GasVesselLevelType)m_levelTypeField.GetValue(hydroTankID);
		}

		private double GetHydroTankMeanLiquidLevel(int hydroTankID)
		{
			// The mean liquid level is the reference subtracted for constant-mean-water-volume
			// tanks in ConvertGasHeadToPressure.
			if (m_meanLiquidLevelField == null)
			{
				IScenario scenario = (IScenario)m_DomainDataSet.ScenarioManager.Element(m_scenarioID);
				int hammerAltId =	scenario.AlternativeID("Hammer");
				IAlternativeManager Hammer_AltMgr = m_DomainDataSet.AlternativeManager("Hammer");

				m_meanLiquidLevelField = Hammer_AltMgr.AlternativeField("Hammer_MeanLiquidLevel", 302, hammerAltId);
			}

			return (double)m_meanLiquidLevelField.GetValue(hydroTankID);
		}
		
		private double GetSpecificLiquidGravity()
		{
			// With no domain data set the gravity defaults to 1.0.
			if (m_DomainDataSet == null)
			{
				return 1.0;
			}
			
			// Otherwise it is read from the scenario's EpaNetEngine calculation options on each
			// call; LiquidGravity is the cached form.
			IScenario scenario = (IScenario)m_DomainDataSet.ScenarioManager.Element(m_scenarioID);
			int optionsId = scenario.CalculationOptionsID("EpaNetEngine");
			ICalculationOptions options = (ICalculationOptions)m_DomainDataSet.ScenarioManager.CalculationOptionsManager("EpaNetEngine").Element(optionsId);
			IEditField specificGravity = (IEditField)options.CalculationOptionsField("EpaNetEngine_LiquidSpecificGravity");
			return (double)specificGravity.GetValue(optionsId);
		}

		private double GetAtmospericPressure()
		{
			double liquidGravity = GetSpecificLiquidGravity();
			// 34.0 is divided by the liquid gravity: 1.0 gives 34.0, and 0.85 gives 40.0.
			// ConvertGasHeadToPressure adds this result to the gas head before treating the sum as
			// feet of water.
			double pressure = 34.0 / liquidGravity;
			return pressure;
		}


		private float ConvertGasHeadToPressure(int hydroTankID, float gasHead, float pipeHeadOrWaterLevel)
		{
			// The level type picks the reference level, which is subtracted from gas head plus
			// atmospheric pressure; the difference is then converted from feet of water to psi.
			// Example for a pipe-junction tank: gas head 120, atmospheric 34.0 and elevation 100
			// give 54 feet of water, about 23.4 psi.
			GasVesselLevelType levelType = GetVesselLevelType(hydroTankID);
			
			// Convert pipe network length units (linear) to psi
			Unit psi = Unit.PSI;  
			switch (levelType)
			{
				case GasVesselLevelType.PipeJunction:
					 
					double invert = GetHydroTankElevation(hydroTankID);
					return Convert.ToSingle(psi.ConvertFrom((gasHead + AtmosphericPressure) - invert, Unit.FeetOfH2O));
				
                case GasVesselLevelType.ConstantMeanWaterVolume:                 
					 
					double meanLevel = GetHydroTankMeanLiquidLevel(hydroTankID);
					return Convert.ToSingle(psi.ConvertFrom((gasHead + AtmosphericPressure) - meanLevel, Unit.FeetOfH2O));
				
                case GasVesselLevelType.TrackWaterLevel:
					// Only this case uses the third argument, here the water level for the same
					// time step.
					return Convert.ToSingle(psi.ConvertFrom((gasHead + AtmosphericPressure) - pipeHeadOrWaterLevel, Unit.FeetOfH2O));
				
                // Level types without their own case give NaN rather than a pressure.
                default:
					return float.NaN;
			}
		}

		/// <summary>
		/// Used for track-water-level extremes, whose input already has the water level subtracted.
		/// For example, 30 plus 34.0 is 64 feet of water, about 27.7 psi.
		/// </summary>
		private float CalculatedGasPressureFromGasHeadMinusWaterLevel(float gasHeadMinusWaterLevel)
		{
			// Convert pipe network length units (linear) to psi
			Unit psi = Unit.PSI;  
			return Convert.ToSingle(psi.ConvertFrom((gasHeadMinusWaterLevel + AtmosphericPressure), Unit.FeetOfH2O));
		}

		#endregion

		List<IHammerHydropneumaticTankResultData> CreateAllHydropneumaticTankResultData()
		{
			List<IHammerHydropneumaticTankResultData> hydroTankResults = new List<IHammerHydropneumaticTankResultData>(GetNumberOfHydropneumaticTanks());
			// With no tanks, the empty list returns before any scenario lookup. The capacity call
			// above has already triggered the device file read.
			if (m_hydropneumaticTankIds.Length == 0)
			{
				return hydroTankResults;
			}

			IScenario scenario = (IScenario)m_DomainDataSet.ScenarioManager.Element(m_scenarioID);
			int hammerAltId =	scenario.AlternativeID("Hammer");
			IAlternativeManager Hammer_AltMgr = m_DomainDataSet.AlternativeManager("Hammer");
			IField levelTypeField = Hammer_AltMgr.AlternativeField("LevelType", 302, hammerAltId);

			HammerHydropneumaticTankResultData hydroDataItem = null;
			for (int index = 0; index < m_hydropneumaticTankIds.Length; index++)
			{
				int hydroTankId = m_hydropneumaticTankIds[index];
				hydroDataItem = new HammerHydropneumaticTankResultData();
				NodeResult rawHydroTankResult = (NodeResult)m_transientNodeData[hydroTankId];
				float hydroTankMinGV;
				float hydroTankMaxGV;
				
				// The first series is the gas volume, so its extremes are the tank's gas volume
				// range.
				HammerBinaryNodeResultsReader.CalculationMinMaxValuesForResult(rawHydroTankResult.resultValue1, out hydroTankMinGV, out hydroTankMaxGV);
				hydroDataItem.MinGasVolume = hydroTankMinGV;
				hydroDataItem.MaxGasVolume = hydroTankMaxGV;

				float hydroTankMinGH;
				float hydroTankMaxGH;
				
				HammerBinaryNodeResultsReader.CalculationMinMaxValuesForResult(rawHydroTankResult.resultValue2, out hydroTankMinGH, out hydroTankMaxGH);

				GasVesselLevelType levelType = GetVesselLevelType(hydroTankId);
				
				// calculate pressures based on min and max values of gas head
				if (levelType != GasVesselLevelType.TrackWaterLevel)
				{
					hydroDataItem.MinGasPressure = ConvertGasHeadToPressure(hydroTankId, hydroTankMinGH, 0);
					hydroDataItem.MaxGasPressure = ConvertGasHeadToPressure(hydroTankId, hydroTankMaxGH, 0);
				}
				else
				{
					// For tracking tanks the water level changes every step, so the helper
					// receives gas head and water level together and overwrites the gas head
					// extremes with the extremes of their difference. Gas heads 50 and 60 with
					// levels 10 and 30 give differences 40 and 30, so the min is 30 and the max is
					// 40.
					HammerBinaryNodeResultsReader.CalculatedMinMaxGasHeadMinusWaterLevel(rawHydroTankResult.resultValue2, rawHydroTankResult.resultValue3, out hydroTankMinGH, out hydroTankMaxGH);
					hydroDataItem.MinGasPressure = CalculatedGasPressureFromGasHeadMinusWaterLevel(hydroTankMinGH);
					hydroDataItem.MaxGasPressure = CalculatedGasPressureFromGasHeadMinusWaterLevel(hydroTankMaxGH);
				}

				float hydroTankMinWL;
				float hydroTankMaxWL;
				
				if (levelType == GasVesselLevelType.TrackWaterLevel)
				{
					// Only tracking tanks have a water level series; the other types report NaN
					// for both ends.
					HammerBinaryNodeResultsReader.CalculationMinMaxValuesForResult(rawHydroTankResult.resultValue3, out hydroTankMinWL, out hydroTankMaxWL);
				}
				else
				{
					//Not applicable
					hydroTankMinWL = float.NaN;
					hydroTankMaxWL = float.NaN;
				}

				hydroDataItem.MinWaterLevel = hydroTankMinWL;
				hydroDataItem.MaxWaterLevel = hydroTankMaxWL;
				hydroDataItem.TransientResultCount = rawHydroTankResult.timeStepIndex.Count;
				hydroTankResults.Add(hydroDataItem);
			}

			return hydroTankResults;
		}

		/// <summary>
		/// Public, like the valve and surge tank builders below. Each of them walks the device IDs
		/// and reduces every value series to a min/max pair plus the time-step count.
		/// </summary>
		public List<IHammerAirValveResultData> CreateAllAirValveResultData()
		{
			List<IHammerAirValveResultData> airValveResults = new List<IHammerAirValveResultData>(GetNumberOfAirValves());

			for (int index = 0; index < m_airValveIds.Length; index++)
			{
				int airValveId = m_airValveIds[index];
				HammerAirValveResultData airValveDataItem = new HammerAirValveResultData();
				NodeResult rawAirValveResult = (NodeResult)m_transientNodeData[airValveId];
				float airValveMinVolume;
				float airValveMaxVolume;
				
				HammerBinaryNodeResultsReader.CalculationMinMaxValuesForResult(rawAirValveResult.resultValue1, out airValveMinVolume, out airValveMaxVolume);
				airValveDataItem.MinVolume = airValveMinVolume;
				airValveDataItem.MaxVolume = airValveMaxVolume;

				float airValveMinHead;
				float airValveMaxHead;
				
				HammerBinaryNodeResultsReader.CalculationMinMaxValuesForResult(rawAirValveResult.resultValue2, out airValveMinHead, out airValveMaxHead);
				airValveDataItem.MinHead = airValveMinHead;
				airValveDataItem.MaxHead = airValveMaxHead;

				float airValveMinMass;
				float airValveMaxMass;
				
				HammerBinaryNodeResultsReader.CalculationMinMaxValuesForResult(rawAirValveResult.resultValue3, out airValveMinMass, out airValveMaxMass);
				airValveDataItem.MinMass = airValveMinMass;
				airValveDataItem.MaxMass = airValveMaxMass;

				float airValveMinFlowOut;
				float airValveMaxFlowOut;
				
				// The fifth series again, matching the air flow out values in the transient
				// builder; the fourth series is not summarized.
				HammerBinaryNodeResultsReader.CalculationMinMaxValuesForResult(rawAirValveResult.resultValue5, out airValveMinFlowOut, out airValveMaxFlowOut);
				airValveDataItem.MinAirFlowOut = airValveMinFlowOut;
				airValveDataItem.MaxAirFlowOut = airValveMaxFlowOut;
				airValveDataItem.TransientResultCount = rawAirValveResult.timeStepIndex.Count;
				airValveResults.Add(airValveDataItem);
			}

			return airValveResults;
		}

		public List<IHammerValveResultData> CreateAllValveResultData()
		{
			List<IHammerValveResultData> valveResults = new List<IHammerValveResultData>(GetNumberOfValves());

			for (int index = 0; index < m_valveIds.Length; index++)
			{
				int valveId = m_valveIds[index];
				HammerValveResultData valveDataItem = new HammerValveResultData();
				NodeResult rawValveResult = (NodeResult)m_transientNodeData[valveId];
				float valveMinPercentClosure;
				float valveMaxPercentClosure;
				
				// Valve extremes come from all four series in the same order as the transient
				// valve items.
				HammerBinaryNodeResultsReader.CalculationMinMaxValuesForResult(rawValveResult.resultValue1, out valveMinPercentClosure, out valveMaxPercentClosure);
				valveDataItem.MinPercentClosure = valveMinPercentClosure;
				valveDataItem.MaxPercentClosure = valveMaxPercentClosure;

				float valveMinUpHGL;
				float valveMaxUpHGL;
				
				HammerBinaryNodeResultsReader.CalculationMinMaxValuesForResult(rawValveResult.resultValue2, out valveMinUpHGL, out valveMaxUpHGL);
				valveDataItem.MinUpHGL = valveMinUpHGL;
				valveDataItem.MaxUpHGL = valveMaxUpHGL;

				float valveMinDownHGL;
				float valveMaxDownHGL;
				
				HammerBinaryNodeResultsReader.CalculationMinMaxValuesForResult(rawValveResult.resultValue3, out valveMinDownHGL, out valveMaxDownHGL);
				valveDataItem.MinDownHGL = valveMinDownHGL;
				valveDataItem.MaxDownHGL = valveMaxDownHGL;

				float valveMinFlow;
				float valveMaxFlow;
				
				HammerBinaryNodeResultsReader.CalculationMinMaxValuesForResult(rawValveResult.resultValue4, out valveMinFlow, out valveMaxFlow);
				valveDataItem.MinFlow = valveMinFlow;
				valveDataItem.MaxFlow = valveMaxFlow;
				valveDataItem.TransientResultCount = rawValveResult.timeStepIndex.Count;
				valveResults.Add(valveDataItem);
			}

			return valveResults;
		}

		public List<IHammerSurgeTankResultData> CreateAllSurgeTankResultData()
		{
			List<IHammerSurgeTankResultData> surgeTankResults = new List<IHammerSurgeTankResultData>(GetNumberOfSurgeTanks());

			for (int index = 0; index < m_surgeTankIds.Length; index++)
			{
				int surgeTankId = m_surgeTankIds[index];
				HammerSurgeTankResultData surgeTankDataItem = new HammerSurgeTankResultData();
				NodeResult rawSurgeTankResult = (NodeResult)m_transientNodeData[surgeTankId];
				float surgeTankMinLevel;
				float surgeTankMaxLevel;
				
				// Surge tank extremes come from all four series in the same order as the transient
				// surge tank items.
				HammerBinaryNodeResultsReader.CalculationMinMaxValuesForResult(rawSurgeTankResult.resultValue1, out surgeTankMinLevel, out surgeTankMaxLevel);
				surgeTankDataItem.MinLevel = surgeTankMinLevel;
				surgeTankDataItem.MaxLevel = surgeTankMaxLevel;

				float surgeTankMinPipeHead;
				float surgeTankMaxPipeHead;
				
				HammerBinaryNodeResultsReader.CalculationMinMaxValuesForResult(rawSurgeTankResult.resultValue2, out surgeTankMinPipeHead, out surgeTankMaxPipeHead);
				surgeTankDataItem.MinPipeHead = surgeTankMinPipeHead;
				surgeTankDataItem.MaxPipeHead = surgeTankMaxPipeHead;

				float surgeTankMinInflow;
				float surgeTankMaxInflow;
				
				HammerBinaryNodeResultsReader.CalculationMinMaxValuesForResult(rawSurgeTankResult.resultValue3, out surgeTankMinInflow, out surgeTankMaxInflow);
				surgeTankDataItem.MinInflow = surgeTankMinInflow;
				surgeTankDataItem.MaxInflow = surgeTankMaxInflow;

				float surgeTankMinSpillRate;
				float surgeTankMaxSpillRate;
				
				HammerBinaryNodeResultsReader.CalculationMinMaxValuesForResult(rawSurgeTankResult.resultValue4, out surgeTankMinSpillRate, out surgeTankMaxSpillRate);
				surgeTankDataItem.MinSpillRate = surgeTankMinSpillRate;
				surgeTankDataItem.MaxSpillRate = surgeTankMaxSpillRate;
				surgeTankDataItem.TransientResultCount = rawSurgeTankResult.timeStepIndex.Count;
				surgeTankResults.Add(surgeTankDataItem);
			}

			return surgeTankResults;
		}


		#endregion

		#region Private Methods - Misc utility methods

		private StreamReader OpenEngineTextFile(string filename)
		{
			// Existence is checked first so that the exception carries the localized FileNotFound
			// text with the full path.
			if (!File.Exists(filename))
			{
				throw new FileNotFoundException(TextManager.Current["FileNotFound", new String[] { filename }]);
			}

			return new StreamReader(filename);
		}

		private string GetAbsoluteEngineFilename(string coreFilename)
		{
			// Joins the calculation folder with one of the fixed relative file names above.
			return Path.Combine(CalculationPath, coreFilename);
		}
		#endregion

		#region private properties
		private IDomainDataSet DomainDataSet
		{
			get
			{
				return m_DomainDataSet;
			}
		}

		private string CalculationPath
		{
			get
			{
				return m_CalculationPath;
			}
		}

		/// <summary>
		/// The plain accessors from SystemData through ForceMaxHistories only create empty
		/// containers on demand, and the reading methods add to them. The Loaded* accessors further
		/// down are the ones that read files.
		/// </summary>
		private ArrayList SystemData
		{
			get
			{
				if (m_SystemData == null)
				{
					m_SystemData = new ArrayList();
				}

				return m_SystemData;
			}
		}
		
		private ArrayList Nodes
		{
			get
			{
				if (m_Nodes == null)
				{
					m_Nodes = new ArrayList();
				}
				return m_Nodes;
			}
		}

		private IDictionary NodeIDToNodeMap
		{
			get
			{
				if (m_NodeIdToNodeMap == null)
				{
					m_NodeIdToNodeMap = new Hashtable();
				}
				return m_NodeIdToNodeMap;
			}
		}

		private ArrayList Pipes
		{
			get
			{
				if (m_Pipes == null)
				{
					m_Pipes = new ArrayList();
				}
				return m_Pipes;
			}
		}

		private IDictionary PipeIdToPipeMap
		{
			get
			{
				if (m_PipeIdToPipeMap == null)
				{
					m_PipeIdToPipeMap = new Hashtable();
				}
				return m_PipeIdToPipeMap;
			}
		}

		private ArrayList EndPoints
		{
			get
			{
				if (m_EndPoints == null)
				{
					m_EndPoints = new ArrayList();
				}
				return m_EndPoints;
			}
		}
		
		private ArrayList Paths
		{
			get
			{
				if (m_Paths == null)
				{
					m_Paths = new ArrayList();
				}
				return m_Paths;
			}
		}
		
		private ArrayList Histories
		{
			get
			{
				if (m_Histories == null)
				{
					m_Histories = new ArrayList();
				}
				return m_Histories;
			}
		}
		
		private ArrayList Points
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

		private ArrayList AnimationList
		{
			get
			{
				if (m_AnimationList == null)
				{
					m_AnimationList = new ArrayList();
				}
				return m_AnimationList;
			}
		}

		private ArrayList ForceHistories
		{
			get
			{
				if (m_ForceHistories == null)
				{
					m_ForceHistories = new ArrayList();
				}
				return m_ForceHistories;
			}
		}
		
		private ArrayList ForceMaxHistories
		{
			get
			{
				if (m_ForceMaxHistories == null)
				{
					m_ForceMaxHistories = new ArrayList();
				}
				return m_ForceMaxHistories;
			}
		}
		
		private ArrayList LoadedSystemData
		{
			get
			{
				// The system file is read when nothing is cached. A file with only a header leaves
				// the field null, so this returns null and the next call reads the file again.
				if (m_SystemData == null)
				{
					ReadSystemData();
				}
				return m_SystemData;
			}
		}
		
		private ArrayList LoadedNodes
		{
			get
			{
				if (m_Nodes == null)
				{
					ReadNodeData();
				}
				return m_Nodes;
			}
		}

		private ArrayList LoadedPipes
		{
			get
			{
				if (m_Pipes == null)
				{
					// The pipe and point records name their nodes by ID, so the nodes are loaded
					// first.
					GetNumberOfNodes();
					ReadPipeData();
					// Points are read right after pipes, so ReadPointData sees a complete pipe
					// map.
					ReadPointData();
				}
				return m_Pipes;
			}
		}

		private ArrayList LoadedEndPoints
		{
			get
			{
				if (m_EndPoints == null)
				{ 
					// The records name their pipes and nodes, so those are loaded first.
					GetNumberOfPipes();
					ReadEndpointData();
				}
				return m_EndPoints;
			}
		}

		private ArrayList LoadedPaths
		{
			get
			{
				if (m_Paths == null)
				{
					// The records name their pipes and nodes, so those are loaded first.
					GetNumberOfPipes();
					ReadPathData();
				}
				return m_Paths;
			}
		}

		private ArrayList LoadedHistories
		{
			get
			{
				if (m_Histories == null)
				{
					// The records name their pipes and nodes, so those are loaded first.
					GetNumberOfPipes();
					ReadHistoryData();
				}
				return m_Histories;
			}
		}

		private ArrayList LoadedPoints
		{
			get
			{
				if (m_Points == null && m_Pipes == null)
				{
					// Loading the pipes reads the points too, against a filled pipe map.
					GetNumberOfPipes();
				}
				else if (m_Points == null)
				{
					// Reached when pipes are cached but the earlier point read left the list null,
					// so the point file is read again.
					ReadPointData();
				}
				return m_Points;
			}
		}

		private ArrayList LoadedAnimationList
		{
			get
			{
				if (m_AnimationList == null)
				{
					// The records name their pipes and nodes, so those are loaded first.
					GetNumberOfPipes();
					ReadAnimationData();
				}
				return m_AnimationList;
			}
		}

		private ArrayList LoadedForceHistories
		{
			get
			{
				if (m_ForceHistories == null)
				{
					// The records name their nodes, so those are loaded first.
					GetNumberOfNodes();
					ReadForceHistoriesData();
				}
				return m_ForceHistories;
			}
		}
		private ArrayList LoadedForceMaxHistories
		{
			get
			{
				if (m_ForceMaxHistories == null)
				{
					// The records name their nodes, so those are loaded first.
					GetNumberOfNodes();
					ReadForceMaxHistoriesData();
				}
				return m_ForceMaxHistories;
			}
		}

		private Hashtable LoadedTransientNodeData
		{
			get
			{
				// The first access runs ReadTransientNodeData, which also sets every device ID
				// array.
				if (m_transientNodeData == null)
				{
					ReadTransientNodeData();
				}
				return m_transientNodeData;
			}
		}

		private double LiquidGravity
		{
			get
			{
				// Zero marks the value as not yet fetched, so a gravity stored as zero is fetched
				// again on every access.
				if (m_liquidGravity == 0.0)
				{
					m_liquidGravity = GetSpecificLiquidGravity();
				}

				return m_liquidGravity;
			}
		}

		private double AtmosphericPressure
		{
			get
			{
				// Computed once from the liquid gravity. As with LiquidGravity, zero means not yet
				// computed, so the 34.0 / gravity value from GetAtmospericPressure is reused by
				// every later pressure conversion.
				if (m_atmosphericPressure == 0.0)
				{
					m_atmosphericPressure = GetAtmospericPressure();
				}

				return m_atmosphericPressure;
			}
		}

		#endregion
	}
}
