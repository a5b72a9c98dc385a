/*
 * Gathers the model, memento, stereotype, tagging, styling, linking, identity, change-tracking,
 * project-item and UML feature contracts into one element type, and adds a read-only sequence of
 * activity parameter nodes. Some listed bases also arrive through others, as IUmlNamedElement does
 * through IUmlFeature, so listing them again adds no members.
 */
using System.Collections.Generic;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;
using GarreTix.Common.TextRendering;

namespace ElleRen.Core.DiagramItems.UmlObjects.Interfaces
{
    public interface IUmlElementWithActivityParameters : IModelElement,IMultiMementoOriginator,IStereotypableElement,
                                                         IChangeTrackable,ITypedElement,IStereotypable,IDocumentable,
                                                         INamedItem,ITaggedValuableElement,ITaggedValuable,IStylable,
                                                         ILinkableObject,IIdentifiable,IChangeTrackingPrincipal,IProjectItem,
                                                         IUmlFeature,IUmlRedefinableElement,IUmlNamedElement
    {
        IEnumerable<UmlActivityParameterNode> Parameters { get; }
    }
}
