namespace ElleRen.Core.DiagramItems.CalculationDiagram;


/// <summary>
/// Represents a standardized error that can be returned from a function.
/// </summary>
public class FunctionError
{
    /// <summary>
    /// Gets or sets the name of the error (e.g., "VALUE").
    /// </summary>
    public string? Name { get; set; }

    /// <summary>
    /// Gets or sets the description of the error.
    /// </summary>
    public string? Description { get; set; }

    /// <summary>
    /// Initializes a new instance of the <see cref="FunctionError"/> class.
    /// </summary>
    /// <param name="name">The name of the error (e.g., "VALUE", "NUM").</param>
    public FunctionError(string name)
    {
        // Description stays null with this constructor; the name is stored exactly as given, e.g.
        // "#VALUE!" including the marks.
        this.Name = name;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="FunctionError"/> class.
    /// </summary>
    /// <param name="name">The name of the error.</param>
    /// <param name="description">The description of the error.</param>
    public FunctionError(string name, string description)
    {
        // Both fields stay settable after construction, so an error instance can be changed by
        // whoever holds it.
        this.Name = name;
        this.Description = description;
    }
}
