namespace ElleRen.Core.Projecting.Brainstorming
{
    /// <summary>
    /// Kinds of item that can be identified during brainstorming.
    /// </summary>
    public enum IdentifiedItemKind
    {
        Element,
        Stereotype,
        Documentation,
        GlossaryTerm,
        Chain
    }
}
