/*
 * Change-trackable element whose type is a settable UmlType.
 */
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Projecting.Types;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    public interface IUmlTypedElement : IChangeTrackable
    {
        UmlType Type { get; set; }
    }
}
