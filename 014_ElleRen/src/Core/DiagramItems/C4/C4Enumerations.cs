/*
 * Declares the C4 internal/external location and an interface for described elements with separate
 * subtitle getters for display and for editing.
 */
namespace ElleRen.Core.DiagramItems.C4
{
    public enum C4Location { Internal = 0, External }

    public interface IC4DescribedElement : Projecting.IModelElement
    {
        string Description { get; set; }

        string GetSubTitle();
        string GetSubTitleForEditor();
        void SetSubtitle(string newValue);
    }
}
