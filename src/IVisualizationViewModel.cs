/*
 * Declares the state a visualization view model exposes: status, stacking order, identifier and
 * frozen flag.
 */
using GenerativeDesign.Dynamo.GraphModel.Enums;

namespace GenerativeDesign.Dynamo.Visualization
{
    public interface IVisualizationViewModel
    {
        NodeStatus Status { get; set; }
        double ZIndex { get; set; }
        string GUID { get; }
        bool Frozen { get; }
    }
}
