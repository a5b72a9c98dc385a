/*
 * Declares a change-trackable, identifiable, project-owned, named element holding an open list of
 * typed named fields as extra attributes.
 */
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.Mementos;
using System.Collections.Generic;

namespace ElleRen.Core.DiagramItems.Fields
{
    public interface IElementWithAnyAttributes : ElleRen.Core.ChangeTracking.IChangeTrackable, Projecting.IIdentifiableProjectItem, Projecting.IProjectOwned, Projecting.INamedItem
    {
        IList<ITypedNamedField> AnyAttributes { get; }
    }
}
