using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;
using ElleRen.Core.Projecting.Versioning;
using ElleRen.Synchro.Synchronization;
using GarreTix.Common.TextRendering;

namespace ElleRen.Core.DiagramItems.Uml.Interfaces;

/// <summary>
/// Interface representing a behaved UML classifier.
/// </summary>
public interface IUmlBehavioredClassifier : IUmlClassifier, IUmlNamespace, IElementWithAnyAttributes
{
    /// <summary>
    /// Gets or sets the <see cref="IUmlBehavior"/> that is the classifier behavior of the associated classifier.
    /// </summary>
    /// <value><see cref="IUmlBehavior"/> instance that is the classifier behavior
    /// of the associated classifier.</value>
    IUmlBehavior? ClassifierBehavior { get; set; }
}
