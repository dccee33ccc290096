// Stands in for Dynamo, the host program: the model and the two commands the project sends it,
// which really place the node and join the ports.
using System;
using System.Linq;
using Dynamo.Graph.Connectors;
using Dynamo.Graph.Nodes;
using Dynamo.Graph.Workspaces;

namespace Dynamo.Models
{
    public class DynamoModel
    {
        private PortModel heldPort;

        public WorkspaceModel CurrentWorkspace { get; } = new WorkspaceModel();

        public void ExecuteCommand(RecordableCommand command)
        {
            command.Execute(this);
        }

        public abstract class RecordableCommand
        {
            internal abstract void Execute(DynamoModel model);
        }

        public class CreateNodeCommand : RecordableCommand
        {
            private readonly NodeModel node;
            private readonly double x;
            private readonly double y;

            public CreateNodeCommand(NodeModel node, double x, double y, bool defaultPosition, bool transformCoordinates)
            {
                this.node = node;
                this.x = x;
                this.y = y;
            }

            internal override void Execute(DynamoModel model)
            {
                node.X = x;
                node.Y = y;
                model.CurrentWorkspace.Nodes.Add(node);
            }
        }

        /// <summary>
        /// Begin holds a port; End joins the held port to the named one. An input port holds one
        /// connector, so joining to an input that has one replaces it.
        /// </summary>
        public class MakeConnectionCommand : RecordableCommand
        {
            public enum Mode { Begin, End }

            private readonly Guid nodeId;
            private readonly int portIndex;
            private readonly PortType portType;
            private readonly Mode mode;

            public MakeConnectionCommand(Guid nodeId, int portIndex, PortType portType, Mode mode)
            {
                this.nodeId = nodeId;
                this.portIndex = portIndex;
                this.portType = portType;
                this.mode = mode;
            }

            internal override void Execute(DynamoModel model)
            {
                NodeModel node = model.CurrentWorkspace.Nodes.Single(n => n.GUID == nodeId);
                PortModel port = (portType == PortType.Input ? node.InPorts : node.OutPorts)[portIndex];
                if (mode == Mode.Begin)
                {
                    model.heldPort = port;
                    return;
                }
                if (portType == PortType.Input)
                    port.Connectors.ToList().ForEach(c => c.Delete());
                new ConnectorModel(model.heldPort, port);
            }
        }
    }
}
