namespace ElleRen.Core.DiagramItems.Flowchart
{
    /// <summary>
    /// Marks the flowchart's elements: the ones that a flow can connect (FlowTool).
    /// </summary>
    public interface IFlowChartItem
    {
    }
}
