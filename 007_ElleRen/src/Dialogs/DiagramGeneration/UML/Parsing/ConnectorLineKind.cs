namespace ElleRen.Dialogs.DiagramGeneration.UML.Parsing
{
    /// <summary>
    /// Line style of a parsed connector.
    /// </summary>
    public enum ConnectorLineKind
    {
        Default,
        Dashed,
        Dotted,
    }
}
