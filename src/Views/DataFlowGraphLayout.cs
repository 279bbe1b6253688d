/*
 * Declares a GraphSharp layout control whose vertices are DataFlowDebuggerInfo objects, joined by
 * QuickGraph edges in a bidirectional graph.
 */
using System.Windows;
using GraphSharp.Controls;
using QuickGraph;
using TPLDataFlowDebuggerVisualizer.Common;
using TPLDataFlowDebuggerVisualizer.ViewModel;

namespace TPLDataFlowDebuggerVisualizer.Views
{
    public class DataFlowGraphLayout : GraphLayout<DataFlowDebuggerInfo, IEdge<DataFlowDebuggerInfo>, IBidirectionalGraph<DataFlowDebuggerInfo, IEdge<DataFlowDebuggerInfo>>>
    {
    }
}
