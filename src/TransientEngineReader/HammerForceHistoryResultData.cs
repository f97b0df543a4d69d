/*
 * Collects the force time history for one node. Each text line becomes one timestep entry: time,
 * X, Y, Z and magnitude. The node is resolved only on the first line, and later lines only append
 * entries. The list and node field are protected so the max-history subclass can fill them with
 * its own token layout. Forces are converted to storage units, but time is stored as read.
 */
using System;
using System.Globalization;
using System.Collections;
using Syrofen.Calculations.Hammer.Support;

namespace Syrofen.Calculations.Hammer.TransientEngineReader
{
	#region Imported HAMMER Code
	/// <remarks>The following code is imported from the HAMMER project.</remarks>
	public class HammerForceHistoryResultData : HammerResultData, IHammerForceHistoryResultData
	{
		protected ArrayList m_TimestepList;
		/// <summary>
		/// -1 means the node has not been resolved yet; the first ParseResultText call replaces it
		/// with a node index.
		/// </summary>
		protected int m_Node = -1;

		public HammerForceHistoryResultData(HammerUnitManager unitManager) : base(unitManager)
		{
		}

		// Parses the results from the imported text file and adds the Timestep data
		public virtual void ParseResultText(string[] tokens,
							IDictionary nodeIDToNodeMap)
		{
			// Parse the node ID only on the first pass of ParseResultText
			if (Node < 0)
			{
				// Token 2 holds the node identifier; it is reduced with GetRawTokenString, parsed,
				// then passed through TranslateNodeID before the map lookup.
				int nodeIdentifier = Int32.Parse(GetRawTokenString(tokens[2]),
												 CultureInfo.InvariantCulture);
				nodeIdentifier = TranslateNodeID(nodeIdentifier);
				m_Node = ((IHammerNodeResultData)nodeIDToNodeMap[nodeIdentifier]).Index;
			}

			HammerForceHistoryTimestepResultData timestepData = new HammerForceHistoryTimestepResultData(UnitManager);

			// Parse Time
			timestepData.Time = Single.Parse(tokens[1],
											 CultureInfo.InvariantCulture);

			// Parse X-Magnitude
			float forceX = Single.Parse(tokens[3],
										CultureInfo.InvariantCulture);
			// All four force components use the Force unit category; time (token 1) is not
			// converted.
			timestepData.X = ConvertToStorageUnitValue(HammerUnitCategory.Force, forceX);

			// Parse Y-Magnitude
			float forceY = Single.Parse(tokens[4],
										CultureInfo.InvariantCulture);
			timestepData.Y = ConvertToStorageUnitValue(HammerUnitCategory.Force, forceY);

			// Parse Z-Magnitude
			float forceZ = Single.Parse(tokens[5],
										CultureInfo.InvariantCulture);
			timestepData.Z = ConvertToStorageUnitValue(HammerUnitCategory.Force, forceZ);

			// Parse Magnitude
			float forceMagnitude = Single.Parse(tokens[6],
												CultureInfo.InvariantCulture);
			timestepData.Magnitude = ConvertToStorageUnitValue(HammerUnitCategory.Force, forceMagnitude);

			// One entry is appended per call, so GetNumberOfTimesteps equals the number of lines
			// parsed.
			TimestepList.Add(timestepData);
		}

		#region Properties

		public int Node
		{
			get
			{
				return m_Node;
			}
		}

		#endregion

		#region Public Methods

		public int GetNumberOfTimesteps()
		{
			return TimestepList.Count;
		}

		public IHammerForceHistoryTimestepResultData GetForceHistoryTimestepDataItem(int timeStep)
		{
			return (IHammerForceHistoryTimestepResultData)
				this.TimestepList[timeStep];
		}

		#endregion

		#region Private Properties

		/// <summary>
		/// Lazily created so an object that has parsed nothing reports zero timesteps rather than
		/// failing on null.
		/// </summary>
		protected ArrayList TimestepList
		{
			get
			{
				if (m_TimestepList == null)
				{
					m_TimestepList = new ArrayList();
				}
				return m_TimestepList;
			}
		}

		#endregion
	}
	#endregion
}
