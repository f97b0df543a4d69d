/*
 * Parses maximum-force lines, which use a different token order than the base history. The node is
 * at index 1, followed by magnitude, time, X, Y and Z. It fills the inherited node field and
 * timestep list, so counting and reading entries work as in the base class.
 */
using System;
using System.Globalization;
using System.Collections;
using Syrofen.Calculations.Hammer.Support;

namespace Syrofen.Calculations.Hammer.TransientEngineReader
{
	#region Imported HAMMER Code
	/// <remarks>The following code is imported from the HAMMER project.</remarks>
	public class HammerForceMaxHistoryResultData : HammerForceHistoryResultData
	{
		public HammerForceMaxHistoryResultData(HammerUnitManager unitManager) : base(unitManager)
		{
		}

		public override void ParseResultText(string[] tokens,
						 IDictionary nodeIDToNodeMap)
		{
			// Tokens are read in sequence from index 1, so reordering the parse statements would
			// change which field each token lands in.
			int index = 1;
			// Parse the node ID
			int nodeIdentifier = Int32.Parse(GetRawTokenString(tokens[index++]),
											 CultureInfo.InvariantCulture);
			nodeIdentifier = TranslateNodeID(nodeIdentifier);
			// Unlike the base class, the node is resolved on every call, so the last parsed line
			// decides the stored node index.
			m_Node = ((IHammerNodeResultData)nodeIDToNodeMap[nodeIdentifier]).Index;

			HammerForceHistoryTimestepResultData timestepData = new HammerForceHistoryTimestepResultData(UnitManager);

			// Parse Magnitude
			float forceMagnitude = Single.Parse(tokens[index++],
												CultureInfo.InvariantCulture);
			// Magnitude comes before time in this layout; forces are converted to storage units,
			// while time is stored as read.
			timestepData.Magnitude = ConvertToStorageUnitValue(HammerUnitCategory.Force, forceMagnitude);

			// Parse Time
			timestepData.Time = Single.Parse(tokens[index++],
											 CultureInfo.InvariantCulture);

			// Parse X-Magnitude
			float forceX = Single.Parse(tokens[index++],
										CultureInfo.InvariantCulture);
			timestepData.X = ConvertToStorageUnitValue(HammerUnitCategory.Force, forceX);

			// Parse Y-Magnitude
			float forceY = Single.Parse(tokens[index++],
										CultureInfo.InvariantCulture);
			timestepData.Y = ConvertToStorageUnitValue(HammerUnitCategory.Force, forceY);

			// Parse Z-Magnitude
			float forceZ = Single.Parse(tokens[index++],
										CultureInfo.InvariantCulture);
			timestepData.Z = ConvertToStorageUnitValue(HammerUnitCategory.Force, forceZ);

			TimestepList.Add(timestepData);
		}
	}
	#endregion
}
