using ElleRen.Core.DiagramItems.Idef0;
using ElleRen.Core.Diagramming.Canvas;
namespace ElleRen.Core.Diagramming.Tools.Idef0;

/// <summary>
/// Additional properties for IDEF0 arrow tools.
/// </summary>
public class Idef0ConnectorToolParameters : ToolParameters
{
    /// <summary>IDEF0 connector kind.</summary>
    public Idef0ConnectorKind? ConnectorKind { get; set; }

    /// <summary>
    /// Creates tool parameters for a new IDEF0 connector tool.
    /// </summary>
    /// <param name="connectorKind">IDEF0 connector kind.</param>
    public Idef0ConnectorToolParameters(Idef0ConnectorKind? connectorKind)
    {
        // Null is accepted and stored unchanged, so consumers must handle a missing connector
        // kind.
        ConnectorKind = connectorKind;
    }
}
