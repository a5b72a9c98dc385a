namespace ElleRen.Core.DiagramItems.CalculationDiagram;

using System;

/// <summary>
/// Represents a custom exception for errors encountered during formula evaluation in the CalculationDiagram.
/// </summary>
public class FormulaException : Exception
{
    // Message (string) is accessible via base.Message

    /// <summary>
    /// Initializes a new instance of the <see cref="FormulaException"/> class with a specified error message.
    /// </summary>
    /// <param name="message">The message that describes the error.</param>
    public FormulaException(string message)
        : base(message)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="FormulaException"/> class with a specified error message and a detailed description of the error.
    /// </summary>
    /// <param name="message">The message that describes the error.</param>
    /// <param name="details">A more detailed description of the error.</param>
    public FormulaException(string message, string details)
        : base(message)
    {
        // Only this constructor sets Details; the single-message constructor leaves it null, so
        // callers must handle a missing description.
        Details = details;
    }

    /// <summary>
    /// Gets a more detailed message explaining the error.
    /// </summary>
    public string? Details { get; }
}
