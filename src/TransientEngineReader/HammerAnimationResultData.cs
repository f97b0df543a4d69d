/*
 * Builds network-wide animation frames from a transient result file, one frame per distinct time,
 * each holding one point per pipe location. The reader opens a binary or a comma-separated text
 * file and reads records in order. It finds or creates the frame for each record's time and hands
 * the record to that frame, which resolves pipe and node identifiers through the two
 * caller-supplied maps. It then converts flow, head and volume to storage units and appends the
 * point. Frames stay in the order their times first appear.
 */
using System;
using System.IO;
using System.Globalization;
using System.Collections;
using Syrofen.Calculations.Hammer.Support;

namespace Syrofen.Calculations.Hammer.TransientEngineReader
{
	#region Imported HAMMER Code
	/// <remarks>The following code is imported from the HAMMER project.</remarks>

	#region HammerPointAnimationData Class

	public class HammerPointAnimationResultData : IHammerPointAnimationResultData
	{
		private int m_Pipe;
		/// <summary>
		/// Holds either a node index (zero or more) or a negated distance percentage along the pipe
		/// (below zero), so a sign check tells the two apart.
		/// </summary>
		private float m_NodeIndexOrDistance;
		private float m_Flow;
		private float m_Head;
		private float m_Volume;

		public HammerPointAnimationResultData()
		{
			// EMPTY
		}

		#region Properties

		public int Pipe //Gets or sets the pipe index for this result
		{
			get
			{
				return m_Pipe;
			}
			set
			{
				m_Pipe = value;
			}
		}

		/// <summary>
		/// Exposes the combined field, so callers must test the sign: for example -50 means a point
		/// 50 percent along the pipe, and 12 means node index 12.
		/// </summary>
		public float Node 
		{
			get
			{
				return m_NodeIndexOrDistance;
			}
			set
			{
				m_NodeIndexOrDistance = value;
			}
		}

		public float Flow //Gets or sets the Flow for this timestep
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

		public float Head //Gets or sets the Head for this timestep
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

		public float Volume //Gets or sets the Volume for this timestep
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

	#region HammerAnimationResultData Class

	/// <summary>
	/// One animation frame: a time plus the list of points recorded at that time, filled by
	/// repeated ParseResultText or ReadResultRecord calls from the reader.
	/// </summary>
	public class HammerAnimationResultData : HammerResultData, IHammerAnimationResultData
	{
		private ArrayList m_AnimationTimestepList;
		/// <summary>
		/// NaN marks "time not yet set"; the first parsed text line fills it and later lines for
		/// the same frame leave it alone.
		/// </summary>
		private float m_Time = Single.NaN;

		public HammerAnimationResultData(HammerUnitManager unitManager) : base(unitManager)
		{
			// EMPTY
		}

		public void ParseResultText(
			string[] tokens,
			float volumeFactor,
			float flowFactor,
			IDictionary pipeIDToPipeMap,
			IDictionary nodeIDToNodeMap)
		{
			// Token 0 is skipped; token 1 is the time and the pipe/node token follows at index 2.
			int index = 1;

			// Parse Time
			if (Single.IsNaN(m_Time))
			{
				m_Time = Single.Parse(tokens[index], 
									  CultureInfo.InvariantCulture);
			}
			++index;

			HammerPointAnimationResultData animationPoint = 
					new HammerPointAnimationResultData();

			// Parse PipeID and NodeID or Distance from start node
			int pipeIdentifier;
			// A '%' in the location token marks a distance along the pipe rather than a node, and
			// this picks which identifier parser runs.
			if (tokens[index].IndexOf('%') >= 0)
			{
				float pipePercent;
				GetPipeIDAndDistancePercent(tokens[index++], 
											out pipeIdentifier, 
											out pipePercent);
				// Stored negated so it cannot be mistaken for a node index; a parsed percent of 25
				// becomes Node -25.
				animationPoint.Node = -pipePercent;
			}
			else
			{
				int nodeIdentifier;
				GetPipeAndNodeIDs(tokens[index++],
								out pipeIdentifier,
								out nodeIdentifier);
				// The node identifier is replaced by its index from the node map, not kept as an
				// identifier.
				animationPoint.Node = 
					((IHammerNodeResultData)nodeIDToNodeMap[nodeIdentifier]).Index;
			}

			// The pipe is resolved for both location forms, since each parser yields the pipe
			// identifier.
			animationPoint.Pipe = 
				((IHammerPipeResultData)pipeIDToPipeMap[pipeIdentifier]).Index;

			// Parse Flow
			float flow = Single.Parse(tokens[index++],
									  CultureInfo.InvariantCulture) / flowFactor;
			// Flow is divided by flowFactor before unit conversion; for example a raw 200 with
			// flowFactor 2 is converted as 100.
			animationPoint.Flow = 
				ConvertToStorageUnitValue(HammerUnitCategory.Flow, flow);

			// Parse Head
			float head = Single.Parse(tokens[index++],
									  CultureInfo.InvariantCulture);
			animationPoint.Head = 
				ConvertToStorageUnitValue(HammerUnitCategory.Elevation, head);

			// Parse Volume
			float volume = Single.Parse(tokens[index++],
										CultureInfo.InvariantCulture) / volumeFactor;
			animationPoint.Volume = 
				ConvertToStorageUnitValue(HammerUnitCategory.Volume, volume);

			// Each call appends exactly one point, so the frame's point count equals the number of
			// lines or records read for its time.
			AnimationTimestepList.Add(animationPoint);
		}

		/// <summary>
		/// Reads one 20-byte body (int pipe, then four floats: node-or-distance, flow, head,
		/// volume); the caller has already consumed the 4-byte time that precedes it.
		/// </summary>
		public void ReadResultRecord(BinaryReader reader,
									 float volumeFactor,
									 float flowFactor,
									 IDictionary pipeIDToPipeMap,
									 IDictionary nodeIDToNodeMap)
		{
			HammerPointAnimationResultData animationPoint = 
												new HammerPointAnimationResultData();
			int pipeIdentifier = reader.ReadInt32();
			float nodeIdentifierOrDistance = reader.ReadSingle();
			float flow = reader.ReadSingle();
			float head = reader.ReadSingle();
			float volume = reader.ReadSingle();

			// A negative value already encodes a distance percentage and is stored unchanged,
			// matching the text path's negated percent.
			if (nodeIdentifierOrDistance < 0)
			{
				animationPoint.Node = nodeIdentifierOrDistance;
			}
			else
			{
				// The float is truncated to int and passed through TranslateNodeID before the map
				// lookup.
				int nodeIdentifier = TranslateNodeID((int)nodeIdentifierOrDistance);
				animationPoint.Node = ((IHammerNodeResultData)nodeIDToNodeMap[nodeIdentifier]).Index;
			}

			int pipeID = TranslatePipeID(pipeIdentifier);
			animationPoint.Pipe = ((IHammerPipeResultData)pipeIDToPipeMap[pipeID]).Index;
			animationPoint.Flow = ConvertToStorageUnitValue(HammerUnitCategory.Flow, flow);
			animationPoint.Head = 
				ConvertToStorageUnitValue(HammerUnitCategory.Elevation, head);
			animationPoint.Volume = 
				ConvertToStorageUnitValue(HammerUnitCategory.Volume, volume);

			AnimationTimestepList.Add(animationPoint);
		}

		#region Properties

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

		#endregion

		#region Public Methods

		/// <summary>
		/// Returns zero for a frame that has received no records, because the list is created on
		/// first access.
		/// </summary>
		public int GetNumberOfPoints()
		{
			return AnimationTimestepList.Count;
		}

		public IHammerPointAnimationResultData GetPointAnimationDataItem(int index)
		{
			return (IHammerPointAnimationResultData)
				this.AnimationTimestepList[index];
		}

		#endregion

		#region Private Properties

		/// <summary>
		/// Created on first use so a frame with no points still returns an empty list instead of
		/// null.
		/// </summary>
		private ArrayList AnimationTimestepList
		{
			get
			{
				if (m_AnimationTimestepList==null)
				{
					m_AnimationTimestepList = new ArrayList();
				}
				return m_AnimationTimestepList;
			}
		}
		#endregion
	}

	#endregion

	#region HammerAnimationDataReader Class

	/// <summary>
	/// Reads a whole result file into AnimationList; construct it with the pipe and node maps and
	/// unit manager, then call one of the Load methods once.
	/// </summary>
	public class HammerAnimationResultDataReader
	{
		#region Data Members

		private HammerUnitManager m_HammerUnitManager;

		/// <summary>
		/// Shared by both loaders; a second load appends new frames after any from an earlier call.
		/// </summary>
		private ArrayList m_AnimationList;
		private IDictionary m_NodeIdToNodeMap;
		private IDictionary m_PipeIdToPipeMap;

		#endregion

		#region Constructors

		public HammerAnimationResultDataReader(IDictionary pipeIdToPipeMap, 
											   IDictionary nodeIdToNodeMap,
											   HammerUnitManager unitManager)
		{
			m_PipeIdToPipeMap = pipeIdToPipeMap;
			m_NodeIdToNodeMap = nodeIdToNodeMap;
			m_HammerUnitManager = unitManager;
		}

		#endregion

		#region File Reading

		public bool LoadAllDataFromBinaryFile(string filename,
											  float volumeFactor, 
											  float flowFactor)
		{
			// A missing file returns false without touching AnimationList.
			if (!File.Exists(filename))
			{
				return false;
			}

			return LoadDataFromBinaryFile(filename, volumeFactor, flowFactor);
		}

		public bool LoadAllDataFromTextFile(string filename,
											float volumeFactor, 
											float flowFactor)
		{
			if (!File.Exists(filename))
			{
				return false;
			}

			return LoadDataFromTextFile(filename, volumeFactor, flowFactor);
		}
		#endregion 

		#region Properties

		public ArrayList AnimationList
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

		#endregion

		#region Private Methods

		private bool LoadDataFromBinaryFile(string filename,
											float volumeFactor, 
											float flowFactor)
		{
			// The stream is opened read-only with shared read access, so other readers of the same
			// file are not blocked.
			using (BinaryReader reader = new BinaryReader(new FileStream(filename, 
								 FileMode.Open, 
								 FileAccess.Read,
								 FileShare.Read)))
			{

				HammerAnimationResultData animationData = null;
				IDictionary dataMap = new Hashtable();

				// Read fileType and version
				int fileVersion = reader.ReadByte();

				// Only version 2 is accepted; any other leading byte ends the load with false
				// before any frames are added.
				if (!VerifyVersion(fileVersion))
				{
					return false;
				}

				#region Previous Code to Read the Header
				// The five header values must be read so the stream is positioned at the first
				// record.
				int numberOfPipes = reader.ReadInt32();
				int numberOfNodes = reader.ReadInt32();
				float heightToLengthRatio = reader.ReadSingle();
				float timeIncrement = reader.ReadSingle();
				float modifiedPipeAreaFactor = reader.ReadSingle();
				#endregion

				// Each record is a 4-byte time followed by the 20-byte body read by
				// ReadResultRecord; the loop runs until the position reaches the end of the stream
				// exactly.
				while (reader.BaseStream.Position != reader.BaseStream.Length)
				{
					float timestep = reader.ReadSingle();
					// Frames are keyed by the exact float time, so records with the same time
					// merge: times 0.0, 0.0, 0.5 give two frames, the first with two points.
					animationData = dataMap[timestep] as HammerAnimationResultData;

					if (animationData == null)
					{
						animationData = new HammerAnimationResultData(UnitManager);
						animationData.Time = timestep;
						this.AnimationList.Add(animationData);
						// The frame is added to both the ordered list and the lookup map, so the
						// list keeps first-seen order while the map gives fast reuse.
						dataMap.Add(timestep, animationData);
					}

					animationData.ReadResultRecord(reader,
												volumeFactor,
												flowFactor,
												this.PipeIdToPipeMap,
												this.NodeIDToNodeMap);
				}
			}
			return true;
		}

		private bool LoadDataFromTextFile(string filename,
										  float volumeFactor, 
										  float flowFactor)
		{
			using (StreamReader reader = new StreamReader(filename))
			{
				HammerAnimationResultData animationData = null;
				IDictionary dataMap = new Hashtable();
				string timeStep;

				// The first line is read and discarded as a header row.
				string  line = reader.ReadLine();
				// Peek returns -1 at end of stream, which ends the loop after the last line.
				while (reader.Peek() >= 0)
				{
					line = reader.ReadLine();
					string[] tokens = line.Split(',');

					// Text frames are keyed by the raw time string, so "0.5" and "0.50" would form
					// separate frames.
					timeStep = tokens[1];
					animationData = dataMap[timeStep] as HammerAnimationResultData;

					if (animationData == null)
					{
						// Time is not set here; the frame's first ParseResultText call fills it
						// from the same token.
						animationData = new HammerAnimationResultData(UnitManager);
						this.AnimationList.Add(animationData);
						dataMap.Add(timeStep, animationData);
					}

					animationData.ParseResultText(tokens, 
												  volumeFactor,
												  flowFactor,
												  this.PipeIdToPipeMap,
												  this.NodeIDToNodeMap);
				}
			}
			return true;
		}

		/// <summary>
		/// Returns true only for 2, so every other version byte rejects the file.
		/// </summary>
		private bool VerifyVersion(int fileVersion)
		{
			if (fileVersion == 75)
			{
				return false;
			}

			if (fileVersion != 2)
			{
				return false;
			}

			return true;
		}

		#endregion

		#region Private Properties

		private IDictionary NodeIDToNodeMap
		{
			get
			{
				return this.m_NodeIdToNodeMap;
			}
		}

		private IDictionary PipeIdToPipeMap
		{
			get
			{
				return this.m_PipeIdToPipeMap;
			}
		}

		private HammerUnitManager UnitManager
		{
			get
			{
				return m_HammerUnitManager;
			}
		}

		#endregion
	}

	#endregion
	#endregion
}
