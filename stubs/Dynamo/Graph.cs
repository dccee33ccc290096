// Stands in for Dynamo, the host program: nodes, ports and connectors.
using System;
using System.Collections.Generic;
using System.Linq;
using Dynamo.Core;
using Dynamo.Graph.Connectors;
using Dynamo.Graph.Nodes;

namespace Dynamo.Graph.Nodes
{
    public enum PortType { Input, Output }

    public class PortModel
    {
        public PortModel(NodeModel owner, int index)
        {
            Owner = owner;
            Index = index;
        }

        public NodeModel Owner { get; }
        public int Index { get; }
        public List<ConnectorModel> Connectors { get; } = new List<ConnectorModel>();
    }

    public class NodeModel : NotificationObject
    {
        public NodeModel(int inputs, int outputs)
        {
            InPorts = Enumerable.Range(0, inputs).Select(i => new PortModel(this, i)).ToList();
            OutPorts = Enumerable.Range(0, outputs).Select(i => new PortModel(this, i)).ToList();
        }

        public Guid GUID { get; } = Guid.NewGuid();
        public double Width { get; set; } = 100;
        public double Height { get; set; } = 100;
        public double X { get; set; }
        public double Y { get; set; }
        public List<PortModel> InPorts { get; }
        public List<PortModel> OutPorts { get; }
        public IEnumerable<ConnectorModel> AllConnectors => InPorts.Concat(OutPorts).SelectMany(p => p.Connectors).ToList();
    }
}

namespace Dynamo.Graph.Connectors
{
    public class ConnectorModel
    {
        public ConnectorModel(PortModel start, PortModel end)
        {
            Start = start;
            End = end;
            start.Connectors.Add(this);
            end.Connectors.Add(this);
        }

        public PortModel Start { get; }
        public PortModel End { get; }

        public void Delete()
        {
            Start.Connectors.Remove(this);
            End.Connectors.Remove(this);
        }
    }
}

namespace Dynamo.Graph.Workspaces
{
    /// <summary>
    /// Nodes here is a bare list that raises no events; Dynamo's workspace raises NodeAdded and
    /// NodeRemoved as nodes come and go.
    /// </summary>
    public class WorkspaceModel
    {
        public List<NodeModel> Nodes { get; } = new List<NodeModel>();
    }
}

namespace CoreNodeModels
{
    /// <summary>
    /// Keeps the value that reaches its one input and hands it on at its one output.
    /// </summary>
    public class Remember : NodeModel
    {
        public Remember() : base(1, 1)
        {
        }
    }
}
