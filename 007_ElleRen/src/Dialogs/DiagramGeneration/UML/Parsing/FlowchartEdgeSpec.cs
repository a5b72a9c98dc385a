/*
 * Bundles connector text, an optional label and start and end cap strings as public mutable
 * fields.
 */
namespace ElleRen.Dialogs.DiagramGeneration.UML.Parsing;

internal sealed class FlowchartEdgeSpec
{
    public string Connector;
    public string? Label;
    public string StartCap;
    public string EndCap;
}
