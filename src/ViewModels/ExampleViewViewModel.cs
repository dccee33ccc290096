/*
 * Wraps a Dynamo node view model as a bindable frame drawn around the node. Size and position come
 * from the node plus a fixed border on every side. Changes reported by the node view model or its
 * node model are re-raised under this object's own property names, so bound views refresh. Status
 * and ZIndex are stored locally and raise their own change notifications.
 */
using Dynamo.ViewModels;
using GenerativeDesign.Dynamo.GraphModel.Enums;
using System.ComponentModel;

namespace GenerativeDesign.Dynamo.Visualization.ViewModels
{
    public class ExampleViewViewModel : global::Dynamo.Core.NotificationObject, IVisualizationViewModel
    {
        private readonly NodeViewModel nodeViewModel;
        private NodeStatus status;

        public static int borderThickness => 10;

        public bool Frozen => this.nodeViewModel.IsFrozen;
        /// <summary>
        /// The border is added on both sides and subtracted from Top and Left, so the frame stays
        /// centred: a node 100 wide at Left 50 gives a frame 120 wide at Left 40.
        /// </summary>
        public double Width => this.nodeViewModel.NodeLogic.Width + borderThickness * 2;
        public double Height => this.nodeViewModel.NodeLogic.Height + borderThickness * 2;
        public double Top => this.nodeViewModel.Top - borderThickness;
        public double Left => this.nodeViewModel.Left - borderThickness;

        public NodeStatus Status
        {
            get => status; set
            {
                status = value;
                RaisePropertyChanged(nameof(Status));
            }
        }

        private double zIndex = 1;
        public double ZIndex
        {
            get => zIndex;
            set
            {
                zIndex = value;
                RaisePropertyChanged(nameof(ZIndex));
            }
        }

        public string GUID => this.nodeViewModel.NodeLogic.GUID.ToString();

        public ExampleViewViewModel(NodeViewModel nodeViewModel, NodeStatus status)
        {
            this.nodeViewModel = nodeViewModel;

            // Both sources feed the same handler, which reacts to whichever of the listed names
            // either object raises.
            nodeViewModel.PropertyChanged += PropertyChangedHandler;
            nodeViewModel.NodeLogic.PropertyChanged += PropertyChangedHandler;

            Status = status;
            RaisePropertyChanged(nameof(Status));
        }

        private void PropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // Top and Left only shift by a constant border, so they are forwarded under the
                // same names.
                case "Top":
                    RaisePropertyChanged(nameof(Top));
                    break;
                case "Left":
                    RaisePropertyChanged(nameof(Left));
                    break;
                case "IsFrozen":
                    RaisePropertyChanged(nameof(Frozen));
                    break;
                case "ZIndex":
                    RaisePropertyChanged(nameof(ZIndex));
                    break;
                // Width and Height are raised together for a size or position change because both
                // are derived from the node's dimensions.
                case "Width":
                case "Height":
                case "Position":
                    this.RaisePropertyChanged(nameof(Width));
                    this.RaisePropertyChanged(nameof(Height));
                    break;
            }
        }
    }
}
