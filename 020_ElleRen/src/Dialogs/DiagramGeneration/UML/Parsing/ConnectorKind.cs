/*
 * Connector kinds for UML parsing: default, dashed or dotted.
 */
namespace ElleRen.Dialogs.DiagramGeneration.UML.Parsing
{
    public enum ConnectorKind { Default, Dashed, Dotted }
}
