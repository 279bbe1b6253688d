/*
 * Shows a dataflow block in the Visual Studio debugger. In the debuggee, the object source turns
 * the block into a DataFlowDebuggerInfo and writes it to a stream as a data contract. The debugger
 * side reads it back, wraps it in a view model and shows it in a modal window.
 */
using System.Diagnostics;
using System.IO;
using System.Runtime.Serialization;
using System.Threading.Tasks.Dataflow;
using Microsoft.VisualStudio.DebuggerVisualizers;
using TPLDataFlowDebuggerVisualizer;
using TPLDataFlowDebuggerVisualizer.Common;
using TPLDataFlowDebuggerVisualizer.Core;
using TPLDataFlowDebuggerVisualizer.ViewModel;
using TPLDataFlowDebuggerVisualizer.Views;
[assembly: DebuggerVisualizer(typeof(DataFlowDebuggerSide), typeof(DataFlowVisualizerObjectSource), Target = typeof(BufferBlock<>))]
namespace TPLDataFlowDebuggerVisualizer
{
    public class DataFlowDebuggerSide : DialogDebuggerVisualizer
    {
        protected override void Show(IDialogVisualizerService windowService, IVisualizerObjectProvider objectProvider)
        {
            // Reads with the same contract type that GetData writes, or deserializing the stream
            // fails.
            DataContractSerializer serializer = new DataContractSerializer(typeof(DataFlowDebuggerInfo));
            var dataFlowDebuggerInfo = (DataFlowDebuggerInfo)serializer.ReadObject(objectProvider.GetData());

            var viewModel = new DataFlowGraphViewModel(dataFlowDebuggerInfo);
            var window = new ToolWindow
            {
                DataContext = viewModel 
            };
            window.ShowDialog();
        }

        /// <summary>
        /// Opens the visualizer without a debugging session, still passing the object through the
        /// object source's serialize-and-read path.
        /// </summary>
        public static void TestShowVisualizer(object objectToVisualize)
        {
            VisualizerDevelopmentHost visualizerHost = new VisualizerDevelopmentHost(objectToVisualize, typeof(DataFlowDebuggerSide),
                typeof(DataFlowVisualizerObjectSource));
            visualizerHost.ShowVisualizer();
        }

    }

    public class DataFlowVisualizerObjectSource : VisualizerObjectSource
    {   
        public override void GetData(object target, Stream outgoingData)
        {
            // The cast throws for targets that do not implement IDataflowBlock; BufferBlock<>, the
            // registered target, does implement it.
            DataFlowDebuggerInfo dataFlowBlockDebuggerInfo =
                DataFlowBlockDebugInfoRetriever.GetDataFlowDebuggerInfo((IDataflowBlock)target);

            DataContractSerializer serializer = new DataContractSerializer(typeof(DataFlowDebuggerInfo));
            serializer.WriteObject(outgoingData, dataFlowBlockDebuggerInfo);
        }
    }
}
