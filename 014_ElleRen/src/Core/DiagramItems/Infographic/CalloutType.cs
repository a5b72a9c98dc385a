/*
 * Callout outline shapes. RoundedRectangle is 0, so it is the default.
 */
namespace ElleRen.Core.DiagramItems.Infographic
{
    public enum CalloutType
    {
        RoundedRectangle,
        Ellipse,
        Cloud
    }
}
