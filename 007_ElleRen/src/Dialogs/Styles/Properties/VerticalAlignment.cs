/*
 * Top, middle or bottom; the vertical counterpart of this namespace's HorizontalAlignment.
 */
namespace ElleRen.Dialogs.Styles.Properties;

public enum VerticalAlignment
{
    Top,
    Middle,
    Bottom
}
