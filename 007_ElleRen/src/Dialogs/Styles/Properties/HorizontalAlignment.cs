/*
 * Left, center or right; a separate type from System.Windows.Forms.HorizontalAlignment.
 */
namespace ElleRen.Dialogs.Styles.Properties;

public enum HorizontalAlignment
{
    Left,
    Center,
    Right
}
