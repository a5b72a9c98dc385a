namespace ElleRen.Core.DiagramItems.Uml.Interfaces;

/// <summary>
/// Interface representing a UML behavior.
/// </summary>
public interface IUmlBehavior : IUmlClass, IUmlBehavioredClassifier
{
    /// <summary>
    /// Gets or sets a value indicating whether the behavior is reentrant.
    /// </summary>
    /// <value>Boolean indicating whether the behavior is reentrant.</value>
    bool IsReentrant { get; set; }
}
