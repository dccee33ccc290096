/*
 * Places a marker at the midpoint of a connector's Bezier curve and, on request, splices a
 * Remember node into that connector. The marker position is computed at construction and
 * recomputed whenever the connector view model reports a property whose name contains CurvePoint.
 * PlaceRememberNode reads the connector and its two end nodes, then hands node creation and wiring
 * to the dispatcher. The new node is centred on the marker point and wired from the connector's
 * start port and into its end port.
 */
using Dynamo.Graph.Connectors;
using Dynamo.Graph.Nodes;
using Dynamo.Models;
using Dynamo.ViewModels;
using System.Collections.Generic;
using System.Windows;
using GenerativeDesign.Dynamo.Interfaces.Dispatcher;
using CoreNodeModels;
using static Dynamo.Models.DynamoModel;
using Dynamo.Core;
using System.Linq;
using System.ComponentModel;

namespace GenerativeDesign.Dynamo.Visualization.ViewModels
{
    public class MarkerViewModel : NotificationObject
    {
        private ConnectorViewModel viewModel;
        private DynamoViewModel dynamoViewModel;
        private IThreadDispatcher dispatcher;

        /// <summary>
        /// This is the marker's top-left corner, not the curve point itself: it is offset by half
        /// the marker size on each axis.
        /// </summary>
        public Point MidtPoint { get; private set; }

        /// <summary>
        /// Used both as the marker's size and to offset MidtPoint, so with 30 the corner sits 15
        /// units up and left of the curve midpoint.
        /// </summary>
        public double MarkerSize { get; private set; } = 30;


        public MarkerViewModel(ConnectorViewModel connectorViewModel, DynamoViewModel dynamoViewModel, IThreadDispatcher dispatcher)
        {
            viewModel = connectorViewModel;
            this.dynamoViewModel = dynamoViewModel;
            this.dispatcher = dispatcher;
            MidtPoint = ConnectorMidtPoint();
            connectorViewModel.PropertyChanged += OnConnectorViewModelPropertyChanged;
        }

        private void OnConnectorViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Names are matched by substring, so a change to any of CurvePoint0 to CurvePoint3
            // triggers a recompute.
            if (!e.PropertyName.Contains("CurvePoint"))
                return;

            MidtPoint = ConnectorMidtPoint();
            this.RaisePropertyChanged(nameof(MidtPoint));
        }

        private Point ConnectorMidtPoint()
        {
            // Evaluates the cubic Bezier at t = 0.5, where the weights are 1/8, 3/8, 3/8 and 1/8.
            // For example, X control points 0, 0, 100 and 100 give 50, and subtracting half the
            // marker size (15) gives 35.
            var pos = 0.5;
            var x = (1 - pos) * (1 - pos) * (1 - pos) * viewModel.CurvePoint0.X +
                    3 * (1 - pos) * (1 - pos) * pos * viewModel.CurvePoint1.X +
                    3 * (1 - pos) * pos * pos * viewModel.CurvePoint2.X +
                    pos * pos * pos * viewModel.CurvePoint3.X - MarkerSize / 2;
            double y = (1 - pos) * (1 - pos) * (1 - pos) * viewModel.CurvePoint0.Y +
                    3 * (1 - pos) * (1 - pos) * pos * viewModel.CurvePoint1.Y +
                    3 * (1 - pos) * pos * pos * viewModel.CurvePoint2.Y +
                    pos * pos * pos * viewModel.CurvePoint3.Y - MarkerSize / 2;
            return new Point(x, y);
        }

        internal void PlaceRememberNode()
        {
            // The connector and its end nodes are read here, outside the dispatched action, and
            // the action uses these references.
            ConnectorModel connectorModel = viewModel.ConnectorModel;
            NodeModel startNode = connectorModel.Start.Owner;
            NodeModel endNode = connectorModel.End.Owner;
            DynamoModel dynamoModel = dynamoViewModel.Model;

            dispatcher.Execute(() =>
            {
                // Add Remember node and place it halfway where the connector
                var newRememberNode = new Remember();
                // MidtPoint already includes the marker offset, so the node's centre lands on that
                // shifted point rather than on the curve midpoint itself.
                double rememberNodeX = MidtPoint.X - newRememberNode.Width / 2;
                double rememberNodeY = MidtPoint.Y - newRememberNode.Height / 2;
                // The node must exist before wiring, because the connection commands refer to it
                // by GUID.
                dynamoModel.ExecuteCommand(new CreateNodeCommand(newRememberNode, rememberNodeX, rememberNodeY, false, false));

                //connect Remember node
                WireNewNode(dynamoModel, startNode, endNode, newRememberNode, connectorModel);
            });
        }

        /// <summary>
        /// Each connection is made as a pair of commands: Begin picks the source output port and
        /// End completes it at the target input port.
        /// </summary>
        private static void WireNewNode(DynamoModel dynamoModel, NodeModel startNode,
                                        NodeModel endNode, NodeModel rememberNodeModel, ConnectorModel connectorModel)
        {
            (List<int> startIndices, List<int> endIndices) = GetPortIndex(startNode, connectorModel);

            // The connector's start port feeds input 0 of the Remember node.
            foreach (int startIndice in startIndices)
            {
                //Add connector start to remember
                dynamoModel.ExecuteCommand(new MakeConnectionCommand(startNode.GUID, startIndice, PortType.Output, MakeConnectionCommand.Mode.Begin));
                // Remember has a single input, so every start index goes to port 0.
                dynamoModel.ExecuteCommand(new MakeConnectionCommand(rememberNodeModel.GUID, 0, PortType.Input, MakeConnectionCommand.Mode.End));
            }
            // Remember output 0 feeds the input port the connector fed on the end node.
            foreach (int endIndice in endIndices)
            {
                //Add remember to connected port
                dynamoModel.ExecuteCommand(new MakeConnectionCommand(rememberNodeModel.GUID, 0, PortType.Output, MakeConnectionCommand.Mode.Begin));
                // Each recorded end index gets its own connection from Remember's output 0.
                dynamoModel.ExecuteCommand(new MakeConnectionCommand(endNode.GUID, endIndice, PortType.Input, MakeConnectionCommand.Mode.End));
            }
        }

        private static (List<int>, List<int>) GetPortIndex(NodeModel startNode, ConnectorModel connectorModel)
        {
            // Matches only the connector this marker sits on, other connectors between the two
            // nodes keep their ports; once it is gone both lists are empty and nothing is wired.
            IEnumerable<ConnectorModel> connectorModels = startNode.AllConnectors.Where(c => c == connectorModel);
            // Distinct collapses repeats, and because the filter matches a single connector
            // reference, each list holds at most one index.
            List<int> startIndexes = connectorModels.Select(c => c.Start.Index).Distinct().ToList();
            List<int> endIndexes = connectorModels.Select(c => c.End.Index).Distinct().ToList();
            return (startIndexes, endIndexes);
        }
    }
}
