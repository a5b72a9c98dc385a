/*
 * Ways a parsed name can be written: normal, between colons, in parentheses or in brackets.
 */
namespace ElleRen.Dialogs.DiagramGeneration.UML.Parsing
{
    public enum NameType { Normal, BetweenColons, InParentheses, InBrackets}
}
