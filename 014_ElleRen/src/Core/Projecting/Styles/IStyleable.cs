/*
 * Change-trackable item with a settable style, a read-only native style, a style class name and a
 * default-style flag.
 */
using ElleRen.Core.ChangeTracking;

namespace ElleRen.Core.Projecting.Styles
{
    public interface IStyleable : IChangeTrackable
    {
        ItemStyle Style { get; set; }
        ItemStyle NativeStyle { get; }
        string StyleClass { get; set; }
        bool HasDefaultStyle { get; }
    }
}
