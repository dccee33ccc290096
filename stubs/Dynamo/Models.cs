// Stands in for Dynamo, the host program: the model and the two commands that the project sends
// it, which really place the node and join the ports.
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
            internal Action<DynamoModel> Execute;
        }

        public class CreateNodeCommand : RecordableCommand
        {
            public CreateNodeCommand(NodeModel node, double x, double y, bool defaultPosition, bool transformCoordinates)
            {
                Execute = model =>
                {
                    node.X = x;
                    node.Y = y;
                    model.CurrentWorkspace.Nodes.Add(node);
                };
            }
        }

        /// <summary>
        /// Begin holds a port; End joins the held port to the named one. An input port holds one
        /// connector, so joining to an input that has one replaces it.
        /// </summary>
        public class MakeConnectionCommand : RecordableCommand
        {
            public enum Mode { Begin, End }

            public MakeConnectionCommand(Guid nodeId, int portIndex, PortType portType, Mode mode)
            {
                Execute = model =>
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
                };
            }
        }
    }
}
