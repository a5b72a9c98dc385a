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
        Chain,
        /// <summary>Text in parentheses that groups the items in it.</summary>
        ParenthesisGroup,
        // the names the brainstorming form uses for the kinds above
        Entity = Element,
        DocText = Documentation,
        Glossary = GlossaryTerm,
        ChainLink = Chain
    }
}
