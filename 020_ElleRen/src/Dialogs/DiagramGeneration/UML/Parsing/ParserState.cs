/*
 * Parser states named by character class: none, whitespace, symbol, alphanumeric or
 * symbol-alphanumeric.
 */
namespace ElleRen.Dialogs.DiagramGeneration.UML.Parsing
{
    public enum ParserState { None, WhiteSpace, Symbol, AlphaNumeric, SymbolAlphaNumeric};
}
