// Stands in for Dynamo, the host program: the view models that the project's code reads.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Data;
using Dynamo.Core;
using Dynamo.Graph.Connectors;
using Dynamo.Graph.Nodes;
using Dynamo.Models;

namespace Dynamo.ViewModels
{
    public class NodeViewModel : NotificationObject
    {
        private bool isFrozen;
        private double top;
        private double left;

        public NodeViewModel(NodeModel nodeLogic)
        {
            NodeLogic = nodeLogic;
        }

        public NodeModel NodeLogic { get; }
        public bool IsFrozen { get => isFrozen; set { isFrozen = value; RaisePropertyChanged(nameof(IsFrozen)); } }
        /// <summary>
        /// Top and Left here are stored values that are set by hand; in Dynamo they read and write
        /// the NodeLogic's X and Y.
        /// </summary>
        public double Top { get => top; set { top = value; RaisePropertyChanged(nameof(Top)); } }
        public double Left { get => left; set { left = value; RaisePropertyChanged(nameof(Left)); } }
    }

    public class ConnectorViewModel : NotificationObject
    {
        private Point curvePoint0;
        private Point curvePoint1;
        private Point curvePoint2;
        private Point curvePoint3;

        public ConnectorViewModel(ConnectorModel connectorModel)
        {
            ConnectorModel = connectorModel;
        }

        public ConnectorModel ConnectorModel { get; }
        public Point CurvePoint0 { get => curvePoint0; set { curvePoint0 = value; RaisePropertyChanged(nameof(CurvePoint0)); } }
        public Point CurvePoint1 { get => curvePoint1; set { curvePoint1 = value; RaisePropertyChanged(nameof(CurvePoint1)); } }
        public Point CurvePoint2 { get => curvePoint2; set { curvePoint2 = value; RaisePropertyChanged(nameof(CurvePoint2)); } }
        public Point CurvePoint3 { get => curvePoint3; set { curvePoint3 = value; RaisePropertyChanged(nameof(CurvePoint3)); } }
    }

    public class DynamoViewModel : NotificationObject
    {
        public DynamoViewModel(DynamoModel model)
        {
            Model = model;
        }

        public DynamoModel Model { get; }
        public WorkspaceViewModel CurrentSpaceViewModel { get; set; }
    }

    /// <summary>
    /// The workspace canvas draws WorkspaceElements, placing each item by its Left, Top and ZIndex.
    /// </summary>
    public class WorkspaceViewModel
    {
        public ObservableCollection<NodeViewModel> Nodes { get; } = new ObservableCollection<NodeViewModel>();
        public ObservableCollection<ConnectorViewModel> Connectors { get; } = new ObservableCollection<ConnectorViewModel>();
        public CompositeCollection WorkspaceElements { get; } = new CompositeCollection();
    }
}
