using System.Windows.Controls;

namespace GenerativeDesign.Dynamo.Visualization.Views
{
    /// <summary>
    /// An ExampleViewViewModel's frame: coloured by Status, hidden while the node is frozen.
    /// </summary>
    public partial class ExampleView : UserControl
    {
        public ExampleView()
        {
            InitializeComponent();
        }
    }
}
