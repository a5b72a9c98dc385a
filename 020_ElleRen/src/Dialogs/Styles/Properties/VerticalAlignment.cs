/*
 * Vertical alignment values for style properties: top, middle or bottom.
 */
namespace ElleRen.Dialogs.Styles.Properties
{
    public enum VerticalAlignment { Top, Middle, Bottom }
}
