/*
 * Name forms: plain, between colons, in parentheses or in brackets, from zero.
 */
namespace ElleRen.Dialogs.DiagramGeneration.UML.Parsing
{
    public enum NameType
    {
        Normal,
        BetweenColons,
        InParentheses,
        InBrackets,
    }
}
