/*
 * Exposes an element's type name as read-only text.
 */
using ElleRen.Core.ChangeTracking;

namespace ElleRen.Core.Projecting
{
    public interface ITypedElement
    {
        string TypeName { get; }
    }
}
