namespace ElleRen.Core.Diagrams.UmlDiagrams
{
    /// <summary>
    /// Defines possible kind of activity diagram parameter.
    /// </summary>
    public enum UmlDiagramParameterKind
    {
        /// <summary>
        /// Numbering starts at 1, so zero matches no kind, and InputOutput is 3.
        /// </summary>
        Input = 1,
        Output,
        InputOutput
    }
}
