/*
 * Checks that a MarkerViewModel's MidtPoint follows its connector's curve points, changing only
 * when those points change. Also checks that PlaceRememberNode, run through a ThreadDispatcher on
 * the test's own thread, adds a Remember node centred on that point and joins it between the
 * connector's two ports.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using CoreNodeModels;
using Dynamo.Graph.Connectors;
using Dynamo.Graph.Nodes;
using Dynamo.Models;
using Dynamo.ViewModels;
using GenerativeDesign.Dynamo.Visualization.Helpers;
using GenerativeDesign.Dynamo.Visualization.ViewModels;
using Xunit;
using static Dynamo.Models.DynamoModel;

namespace GenerativeDesign.Dynamo.Visualization.Tests
{
    public class MarkerViewModelTests
    {
        /// <summary>
        /// The curve points run from (0, 0) to (200, 100); the connector model may be null when
        /// only geometry is tested.
        /// </summary>
        private static ConnectorViewModel Connector(ConnectorModel connectorModel)
        {
            return new ConnectorViewModel(connectorModel)
            {
                CurvePoint0 = new Point(0, 0),
                CurvePoint1 = new Point(100, 0),
                CurvePoint2 = new Point(100, 100),
                CurvePoint3 = new Point(200, 100)
            };
        }

        /// <summary>
        /// Always starts at the first node's output 0, so two calls give two connectors that share
        /// one output port.
        /// </summary>
        private static void Connect(DynamoModel model, NodeModel start, NodeModel end, int endIndex)
        {
            model.ExecuteCommand(new MakeConnectionCommand(start.GUID, 0, PortType.Output, MakeConnectionCommand.Mode.Begin));
            model.ExecuteCommand(new MakeConnectionCommand(end.GUID, endIndex, PortType.Input, MakeConnectionCommand.Mode.End));
        }

        [Fact]
        public void MarkerSitsAtTheConnectorsMiddleAndMovesWithItsCurvePoints()
        {
            var connector = Connector(null);
            var marker = new MarkerViewModel(connector, null, null);
            var raised = new List<string>();
            marker.PropertyChanged += (s, e) => raised.Add(e.PropertyName);

            // Both expected points equal the curve's middle at t = 0.5 less 15 on each axis: x =
            // (0 + 300 + 300 + 200) / 8 = 100, giving 85, and y = (0 + 0 + 300 + 100) / 8 = 50,
            // giving 35.
            Assert.Equal(new Point(85, 35), marker.MidtPoint);

            // A notice for a property other than a curve point must leave the marker silent.
            connector.RaisePropertyChanged("IsSelected");
            Assert.Empty(raised);

            connector.CurvePoint3 = new Point(200, 180);
            Assert.Equal(new[] { "MidtPoint" }, raised);
            Assert.Equal(new Point(85, 45), marker.MidtPoint);
        }

        [Fact]
        public void PlaceRememberNodeSplicesItBetweenTheConnectorsNodes()
        {
            var model = new DynamoModel();
            var a = new NodeModel(0, 1);
            var b = new NodeModel(2, 0);
            model.ExecuteCommand(new CreateNodeCommand(a, 0, 0, false, false));
            model.ExecuteCommand(new CreateNodeCommand(b, 300, 0, false, false));
            Connect(model, a, b, 0);
            Connect(model, a, b, 1);
            // Takes the connector into B's input 0, leaving A0-B1 as a bystander that must stay
            // joined.
            var connector = Connector(a.AllConnectors.First(c => c.End.Index == 0));
            var marker = new MarkerViewModel(connector, new DynamoViewModel(model), new ThreadDispatcher(Dispatcher.CurrentDispatcher));

            marker.PlaceRememberNode();

            var remember = model.CurrentWorkspace.Nodes.OfType<Remember>().Single();
            Assert.Equal(marker.MidtPoint, new Point(remember.X + remember.Width / 2, remember.Y + remember.Height / 2));
            string Name(NodeModel n) => n == a ? "A" : n == b ? "B" : "R";
            var joined = a.AllConnectors.Concat(b.AllConnectors).Concat(remember.AllConnectors).Distinct()
                .Select(c => $"{Name(c.Start.Owner)}{c.Start.Index}-{Name(c.End.Owner)}{c.End.Index}");
            // Joining R0 to B0 replaces the A0-B0 connector, because an input port holds only one.
            Assert.Equal(new[] { "A0-B1", "A0-R0", "R0-B0" }, joined.OrderBy(j => j));

            marker.PlaceRememberNode();

            // A second call on the same marker still adds a Remember node, but joins nothing to
            // it.
            Assert.Equal(2, model.CurrentWorkspace.Nodes.OfType<Remember>().Count());
            Assert.Empty(model.CurrentWorkspace.Nodes.OfType<Remember>().Last().AllConnectors);
        }
    }
}
