/*
 * Horizontal alignment values for style properties: left, center or right.
 */
namespace ElleRen.Dialogs.Styles.Properties
{
    public enum HorizontalAlignment { Left, Center, Right }
}
