namespace GenerativeDesign.Dynamo.GraphModel.Enums
{
    /// <summary>
    /// State of a node, shown as the colour of its frame.
    /// </summary>
    public enum NodeStatus
    {
        None,
        Error,
        Break,
        Running,
        Inactive,
        Warning
    }
}
