namespace ElleRen.Core.DiagramItems.Uml.Interfaces;

/// <summary>
/// Represents a UML behavioral feature.
/// </summary>
public interface IUmlBehavioralFeature : IUmlRedefinableElement, IUmlNamespace, IUmlFeature
{
    /// <summary>
    /// Gets or sets the call concurrency.
    /// </summary>
    /// <value>One of the <see cref="UmlCallConcurrencyKind"/> enumeration values specifying the call concurrency.</value>
    UmlCallConcurrencyKind Concurrency { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether this is an abstract operation.
    /// </summary>
    /// <value>Boolean indicating whether this is an abstract operation.</value>
    bool IsAbstract { get; set; }
}
