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
        // a solid line, as the creation strategies name the default
        Full = Default,
    }
}
