/*
 * Checks that an ExampleViewViewModel frame sits 10 units outside its node on every side, follows
 * the NodeViewModel as it moves or freezes, and raises its property notices in the expected order,
 * including those for Status and ZIndex set through IVisualizationViewModel.
 */
using System.Collections.Generic;
using Dynamo.Graph.Nodes;
using Dynamo.ViewModels;
using GenerativeDesign.Dynamo.GraphModel.Enums;
using GenerativeDesign.Dynamo.Visualization.ViewModels;
using Xunit;

namespace GenerativeDesign.Dynamo.Visualization.Tests
{
    public class ExampleViewViewModelTests
    {
        [Fact]
        public void FrameSurroundsTheNodeAndFollowsIt()
        {
            var node = new NodeModel(1, 1) { Width = 200, Height = 100 };
            var nodeViewModel = new NodeViewModel(node) { Left = 50, Top = 30 };
            var frame = new ExampleViewViewModel(nodeViewModel, NodeStatus.None);
            var raised = new List<string>();
            frame.PropertyChanged += (s, e) => raised.Add(e.PropertyName);

            // A 200 by 100 node at (50, 30) gives a frame of 220 by 120 at (40, 20): 10 is added
            // on each side and taken off the position.
            Assert.Equal(new[] { 220.0, 120.0, 40.0, 20.0 }, new[] { frame.Width, frame.Height, frame.Left, frame.Top });

            nodeViewModel.Top = 0;
            nodeViewModel.Left = 0;
            nodeViewModel.IsFrozen = true;
            node.RaisePropertyChanged("Position");
            node.RaisePropertyChanged("Name");
            IVisualizationViewModel visualization = frame;
            visualization.Status = NodeStatus.Error;
            visualization.ZIndex = 5;

            // The two node notices must between them raise Width and Height once each, and
            // IsFrozen is passed on as Frozen.
            Assert.Equal(new[] { "Top", "Left", "Frozen", "Width", "Height", "Status", "ZIndex" }, raised);
            // Once the node moves to (0, 0), the frame's Top and Left follow it to -10.
            Assert.Equal(new[] { -10.0, -10.0 }, new[] { frame.Top, frame.Left });
            Assert.True(frame.Frozen);
            Assert.Equal(node.GUID.ToString(), visualization.GUID);
        }
    }
}
