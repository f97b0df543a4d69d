using System;
using System.IO;
using System.Globalization;
using System.Collections;
using Syrofen.Calculations.Hammer.Support;

namespace Syrofen.Calculations.Hammer.TransientEngineReader
{
	#region Imported HAMMER Code
	/// <remarks>The following code is imported from the HAMMER project.</remarks>
	#region HammerHistoryTimestepResultData Class
	public class HammerHistoryTimestepResultData : IHammerHistoryTimestepResultData
	{
		private float m_Time;
		private float m_Flow;
		private float m_Head;
		private float m_Volume;

		public HammerHistoryTimestepResultData()
		{
		}

		#region Properties

		// Gets or sets the time for this timestep
		public float Time
		{
			get
			{
				return m_Time;
			}
			set
			{
				m_Time = value;
			}
		}

		// Gets or sets the Flow for this timestep
		public float Flow
		{
			get
			{
				return m_Flow;
			}
			set
			{
				m_Flow = value;
			}
		}

		// Gets or sets the Head for this timestep
		public float Head
		{
			get
			{
				return m_Head;
			}
			set
			{
				m_Head = value;
			}
		}

		// Gets or sets the Volume for this timestep
		public float Volume
		{
			get
			{
				return m_Volume;
			}
			set
			{
				m_Volume = value;
			}
		}

		#endregion Properties
	}
	#endregion

	#region HammerHistoryResultData Class

	// This is data Hammer writes to animationreport for the react BC
	public class HammerHistoryResultData : HammerResultData, IHammerHistoryResultData
	{
		/// <summary>
		/// One history series for a pipe point. Every record is assumed to refer to the same point
		/// as the first one.
		/// </summary>
		private ArrayList m_TimeStepData;
		/// <summary>
		/// A value of -1 means not yet resolved; the first record sets both the pipe and the node.
		/// </summary>
		private int m_PipeIndex = -1;
		private int m_NodeIndex = -1;

		public HammerHistoryResultData(HammerUnitManager unitManager) : base(unitManager)
		{
		}

		/// <summary>
		/// Token layout: [1] time, [2] pipe and node or percent token, [3] flow, [4] head, [5]
		/// volume. Flow and volume are divided by their factors before unit conversion.
		/// </summary>
		public void ParseResultText(string[] tokens,
									float volumeFactor,
									float flowFactor,
									IDictionary pipeIDToPipeMap,
									IDictionary nodeIDToNodeMap)
		{
			// Parse the pipe and node ID only on the first pass of ParseResultText
			if (Pipe < 0)
			{
				int pipeIdentifier;

				// If the token holds a distance from the pipe's start node in units of
				// percentage of the pipe's length, store a negative percentage
				// instead of the node's index
				if (tokens[2].IndexOf('%') >= 0)
				{
					// For a '%' token, the percent is stored as a negative value in place of a
					// node index, matching the convention used for animation points.
					float percent;
					GetPipeIDAndDistancePercent(tokens[2], out pipeIdentifier, out percent);
					m_NodeIndex = (int)-percent;	// Disregard distance, storing percent
				}
				else
				{
					int nodeIdentifier;
					GetPipeAndNodeIDs(tokens[2], out pipeIdentifier, out nodeIdentifier);
					m_NodeIndex = ((IHammerNodeResultData)nodeIDToNodeMap[nodeIdentifier]).Index;					
				}
				m_PipeIndex = ((IHammerPipeResultData)pipeIDToPipeMap[pipeIdentifier]).Index;
			}

			HammerHistoryTimestepResultData timestep = new HammerHistoryTimestepResultData();

			// Parse Time
			timestep.Time = Single.Parse(tokens[1],
									     CultureInfo.InvariantCulture);

			// Parse Flow
			float flow = Single.Parse(tokens[3],
									  CultureInfo.InvariantCulture) / flowFactor;
			timestep.Flow = 
				ConvertToStorageUnitValue(HammerUnitCategory.Flow, flow);

			// Parse Head
			float head = Single.Parse(tokens[4],
									  CultureInfo.InvariantCulture);
			timestep.Head = 
				ConvertToStorageUnitValue(HammerUnitCategory.Elevation, head);

			// Parse Volume
			float volume = Single.Parse(tokens[5],
										CultureInfo.InvariantCulture) / volumeFactor;
			timestep.Volume = 
				ConvertToStorageUnitValue(HammerUnitCategory.Volume, volume);

			TimeStepData.Add(timestep);
		}

		/// <summary>
		/// The pipe and node are read by the caller. This method reads the rest of the record: an
		/// int32 timestep index and then four singles. The index is read only to move the stream
		/// forward. Flow and volume factors are not applied here.
		/// </summary>
		public void ReadResultRecord(BinaryReader reader,
									 int pipeIdentifier,
									 float nodeIdentifierOrDistance,
									 float volumeFactor,
									 float flowFactor,
									 IDictionary pipeIDToPipeMap,
									 IDictionary nodeIDToNodeMap)
		{
			// Resolve the pipe and node only on the first record
			if (Pipe < 0)
			{
				int index;
				if (nodeIdentifierOrDistance < 0)
				{
					// A negative value is the negated percent and is truncated to an int. For
					// example, -37.5 becomes -37.
					m_NodeIndex = (int)nodeIdentifierOrDistance;
				}
				else
				{
					int nodeIdentifier = 
					TranslateNodeID((int)nodeIdentifierOrDistance);
					m_NodeIndex = ((IHammerNodeResultData)nodeIDToNodeMap[nodeIdentifier]).Index;
				}

				index = TranslatePipeID(pipeIdentifier);
				m_PipeIndex = ((IHammerPipeResultData)pipeIDToPipeMap[index]).Index;
			}

			// Parse Time
			int timestepIndex = reader.ReadInt32();
			float time = reader.ReadSingle();
			float flow = reader.ReadSingle();
			float head = reader.ReadSingle();
			float volume = reader.ReadSingle();

			HammerHistoryTimestepResultData timestep = new HammerHistoryTimestepResultData();
			// Time is stored without unit conversion, the same as in the text path.
			timestep.Time = time;
			timestep.Flow = ConvertToStorageUnitValue(HammerUnitCategory.Flow, flow);
			timestep.Head = ConvertToStorageUnitValue(HammerUnitCategory.Elevation, head);
			timestep.Volume = ConvertToStorageUnitValue(HammerUnitCategory.Volume, volume);

			TimeStepData.Add(timestep);
		}

		#region Properties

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

		#endregion

		#region Public Methods

		public int GetNumberOfTimesteps()
		{
			return TimeStepData.Count;	
		}

		public IHammerHistoryTimestepResultData GetHistoryTimestepDataItem(int timeStep)
		{
			return (IHammerHistoryTimestepResultData)
				this.TimeStepData[timeStep];
		}

		#endregion

		#region Private Properties

		private ArrayList TimeStepData
		{
			get
			{
				if (m_TimeStepData==null)
				{
					m_TimeStepData = new ArrayList();
				}
				return m_TimeStepData;
			}
		}

		#endregion
	}

	#endregion


	#endregion
}
