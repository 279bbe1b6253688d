// Stands in for GraphSharp's WPF graph control, which no registry serves, and lays nothing out.
namespace GraphSharp.Controls
{
    public class GraphLayout<TVertex, TEdge, TGraph> : System.Windows.Controls.Control
    {
        public TGraph Graph { get; set; }
    }
}
