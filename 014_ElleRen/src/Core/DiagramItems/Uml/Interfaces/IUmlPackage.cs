using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Uml.Interfaces;

/// <summary>
/// Interface describing a UML package.
/// </summary>
public interface IUmlPackage : IModelElement
{
    /// <summary>
    /// Gets or sets the URI of the package.
    /// </summary>
    /// <value>String that is the URI of the package.</value>
    string? Uri { get; set; }
}
