/*
 * A window that shows a DataFlowGraphLayout and feeds it the graph from its DataContext.
 */
using System.Windows;
using TPLDataFlowDebuggerVisualizer.ViewModel;

namespace TPLDataFlowDebuggerVisualizer.Views
{
    public class ToolWindow : Window
    {
        public ToolWindow()
        {
            Content = new DataFlowGraphLayout();
            // Setting DataContext to anything but a DataFlowGraphViewModel makes this cast throw.
            DataContextChanged += (sender, e) => ((DataFlowGraphLayout)Content).Graph = ((DataFlowGraphViewModel)DataContext).Graph;
        }
    }
}
