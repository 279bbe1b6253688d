// Stands in for Visual Studio's debugger visualizer API, which no registry serves.
using System;
using System.IO;

namespace Microsoft.VisualStudio.DebuggerVisualizers
{
    /// <summary>
    /// Empty here, unlike Visual Studio's service, which offers ShowDialog methods.
    /// </summary>
    public interface IDialogVisualizerService
    {
    }

    /// <summary>
    /// Only GetData here; Visual Studio's provider also has members for replacing and transferring
    /// data.
    /// </summary>
    public interface IVisualizerObjectProvider
    {
        Stream GetData();
    }

    public abstract class DialogDebuggerVisualizer
    {
        protected internal abstract void Show(IDialogVisualizerService windowService, IVisualizerObjectProvider objectProvider);
    }

    public abstract class VisualizerObjectSource
    {
        /// <summary>
        /// Abstract here, whereas Visual Studio's GetData is virtual, with a default that
        /// serializes the target.
        /// </summary>
        public abstract void GetData(object target, Stream outgoingData);
    }

    public class VisualizerDevelopmentHost : IVisualizerObjectProvider
    {
        private readonly Type visualizer;
        private readonly MemoryStream data = new MemoryStream();

        public VisualizerDevelopmentHost(object target, Type visualizer, Type objectSource)
        {
            this.visualizer = visualizer;
            ((VisualizerObjectSource)Activator.CreateInstance(objectSource)).GetData(target, data);
        }

        public Stream GetData()
        {
            return new MemoryStream(data.ToArray());
        }

        /// <summary>
        /// Passes null as the window service; Visual Studio's development host supplies a working
        /// one.
        /// </summary>
        public void ShowVisualizer()
        {
            ((DialogDebuggerVisualizer)Activator.CreateInstance(visualizer)).Show(null, this);
        }
    }
}
