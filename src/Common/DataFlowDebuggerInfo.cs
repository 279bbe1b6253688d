/*
 * Holds one dataflow block's display name and the blocks it links to, as a graph that can be
 * serialized.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TPLDataFlowDebuggerVisualizer.Common
{
    /// <summary>
    /// IsReference keeps shared and cyclic links as single objects when serialized, rather than
    /// copying them or recursing endlessly.
    /// </summary>
    [DataContract(IsReference = true)]
    public class DataFlowDebuggerInfo
    {
        [DataMember] public string Name;

        [DataMember] public List<DataFlowDebuggerInfo> LinkedTargets = new List<DataFlowDebuggerInfo>();

        public override string ToString()
        {
            return Name;
        }
    }
}
