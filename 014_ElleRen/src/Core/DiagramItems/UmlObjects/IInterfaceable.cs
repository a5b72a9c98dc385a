/*
 * Change-trackable item with a settable UmlClass as its interface.
 */
using ElleRen.Core.ChangeTracking;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    public interface IInterfaceable : IChangeTrackable
    {
        UmlClass Interface { get; set; }
    }
}
