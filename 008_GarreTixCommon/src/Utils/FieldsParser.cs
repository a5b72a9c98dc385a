namespace GarreTix.Common.Utils;

public enum AutoIndenterEvaluationType
{
    Equals,
    StartsWith,
    EndsWith,
    Contains,
    Regex,
    // the documentation template editor's block patterns are anchored regular expressions
    Initial = Regex
}

/// <summary>
/// States of the natural-break parser; case changes, digits, separators and spaces mark possible
/// breaks.
/// </summary>
public enum NaturalBreakParserState
{
    None = 0,
    FirstUpperCase = 1,
    OtherUpperCases = 2,
    LowerCase = 3,
    Number = 4,
    Separator = 5,
    Space = 6
}
