namespace ElleRen.Core.DiagramItems.Circuit
{
    /// <summary>
    /// Marks the circuit diagram's elements: the ones that a wire can connect (WireTool).
    /// </summary>
    public interface ICircuitDiagramItem
    {
    }
}
