namespace ElleRen.Core.DiagramItems
{
    /// <summary>
    /// The names of an element's navigable parts that a DiagramNavigableField carries and the
    /// model element's SetField tells apart (UmlComment takes "Comment").
    /// </summary>
    public static class DiagramNavigablePartTypes
    {
        public const string Name = "Name";

        public const string Comment = "Comment";
    }
}
