/*
 * Copies the DataFlowDebuggerInfo graph into a QuickGraph bidirectional graph for display, adding
 * vertices depth-first from the root.
 */
using QuickGraph;
using TPLDataFlowDebuggerVisualizer.Common;

namespace TPLDataFlowDebuggerVisualizer.ViewModel
{
    public class DataFlowGraphViewModel
    {
        public DataFlowGraphViewModel(DataFlowDebuggerInfo dataFlowDebuggerInfo)
        {
            Add(dataFlowDebuggerInfo);
        }

        public BidirectionalGraph<DataFlowDebuggerInfo, IEdge<DataFlowDebuggerInfo>> Graph { get; } = new BidirectionalGraph<DataFlowDebuggerInfo, IEdge<DataFlowDebuggerInfo>>();

        private void Add(DataFlowDebuggerInfo info)
        {
            // AddVertex is false for a vertex already present, so cycles and shared targets are
            // expanded only once.
            if (Graph.AddVertex(info))
            {
                foreach (var target in info.LinkedTargets)
                {
                    Add(target);
                    // The recursive Add runs first, so the target vertex exists before the edge
                    // that points to it.
                    Graph.AddEdge(new Edge<DataFlowDebuggerInfo>(info, target));
                }
            }
        }
    }
}
