namespace ElleRen.Core.DiagramItems.CalculationDiagram;

using System;

/// <summary>
/// Represents a token in the expression tree.
/// </summary>
public class Token
{
    public TokenType Type { get; }

    public string Value { get; }

    /// <summary>
    /// Function-call tokens show ParsedValue as their argument info in ToString.
    /// </summary>
    public object? ParsedValue { get; set; } // Used to store parsed numbers, floats, or original string for functions/nodes

    /// <summary>
    /// Gets or sets the number of arguments passed to a function, determined dynamically during parsing.
    /// </summary>
    public int CurrentArgumentCount { get; set; }

    public Token(TokenType type, string value, object? parsedValue = null)
    {
        Type = type;
        Value = value; // Original matched string
        ParsedValue = parsedValue;
        // Stays at 0 until the parser sets it; ToString shows the count only when it is above 0
        // and the token is a function.
        CurrentArgumentCount = 0; // Initialize to 0, will be set by parser
    }

    public override string ToString()
    {
        string pv = ParsedValue != null ? $", PV: {ParsedValue}" : "";
        string argCount = CurrentArgumentCount > 0 && (Type == TokenType.FunctionName || Type == TokenType.FunctionCall) ? $", Args: {CurrentArgumentCount}" : "";
        if (Type == TokenType.FunctionCall)
        {
            // Function calls use their own format and leave out both the PV and Args suffixes.
            return $"{Type}: {Value}(Args: {ParsedValue})";
        }

        return $"{Type}: {Value}{pv}{argCount}";
    }
}
