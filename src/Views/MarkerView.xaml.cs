using System.Windows;
using System.Windows.Controls;
using GenerativeDesign.Dynamo.Visualization.ViewModels;

namespace GenerativeDesign.Dynamo.Visualization.Views
{
    /// <summary>
    /// A MarkerViewModel's button, placed at its MidtPoint; a click splices in a Remember node.
    /// </summary>
    public partial class MarkerView : UserControl
    {
        public MarkerView()
        {
            InitializeComponent();
        }

        private void OnClick(object sender, RoutedEventArgs e)
        {
            ((MarkerViewModel)DataContext).PlaceRememberNode();
        }
    }
}
