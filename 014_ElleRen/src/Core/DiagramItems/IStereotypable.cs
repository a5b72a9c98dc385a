/*
 * Declares a change-trackable, typed element that exposes a read-only, ordered collection of
 * stereotype names, with methods to add, insert, remove and clear them.
 */
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Projecting;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ElleRen.Core.DiagramItems
{
    public interface IStereotypable : IChangeTrackable, ITypedElement
    {
        ReadOnlyCollection<string> Stereotypes { get; }
        void AddStereotype(string stereotype);
        void AddStereotypes(IEnumerable<string> stereotypes);
        void InsertStreotype(int index, string stereotype);
        void RemoveStereotype(string stereotype);
        void ClearStereotypes();
    }
}
