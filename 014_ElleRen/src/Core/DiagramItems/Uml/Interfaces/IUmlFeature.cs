namespace ElleRen.Core.DiagramItems.Uml.Interfaces;

/// <summary>
/// Represents a UML feature.
/// </summary>
public interface IUmlFeature : IUmlRedefinableElement
{
    /// <summary>
    /// Gets or sets a value indicating whether this is a static feature.
    /// </summary>
    /// <value>Boolean indicating whether this is a static feature.</value>
    bool IsStatic { get; set; }
}
