// Stand-in for the solver integration layer's index-to-ID manager (host framework, not part of
// this library): it maps the solver's indices to the model's element IDs, from maps the host gives.
using System.Collections.Generic;

namespace Syrofen.Idaho.HAMMER.Integration.Support
{
    public class HammerIndexToIDManager
    {
        private readonly IDictionary<int, int> m_NodeIndexToId;
        private readonly IDictionary<int, int> m_PipeIndexToId;
        private readonly IDictionary<int, int> m_PathIndexToId;

        public HammerIndexToIDManager(IDictionary<int, int> nodeIndexToId, IDictionary<int, int> pipeIndexToId, IDictionary<int, int> pathIndexToId)
        {
            m_NodeIndexToId = nodeIndexToId;
            m_PipeIndexToId = pipeIndexToId;
            m_PathIndexToId = pathIndexToId;
        }

        /// <summary>
        /// Returns the element ID of a node index, or -1 when the index is not known.
        /// </summary>
        public int LookupNodeElementId(int index)
        {
            return Lookup(m_NodeIndexToId, index);
        }

        public int LookupPipeElementId(int index)
        {
            return Lookup(m_PipeIndexToId, index);
        }

        public int LookupPathElementId(int index)
        {
            return Lookup(m_PathIndexToId, index);
        }

        private static int Lookup(IDictionary<int, int> map, int index)
        {
            int id;
            return map.TryGetValue(index, out id) ? id : -1;
        }
    }

    /// <summary>
    /// The solver's kinds of transient node. The solver's own codes are not known here.
    /// </summary>
    public enum HAMMER_API_NODE_TYPE
    {
        Pump_Single_Speed = 1,
        Pump_Variable_Speed = 2,
        Turbine = 3,
        Hydropneumatic_Tank_With_Air = 4,
        Hydropneumatic_Tank_No_Air_Entry = 5,
        Hydropneumatic_Tank_With_Close_Air_Valve = 6,
        Air_Valve = 7,
        Valve = 8,
        Surge_Tank_Without_Air = 9,
    }
}
