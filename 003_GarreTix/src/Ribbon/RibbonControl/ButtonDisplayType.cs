/*
 * How a ribbon button is drawn; HideTextAndArrow shares SmallIcon's value 3.
 */
namespace GarreTix.Ribbon.RibbonControl
{
	public enum ButtonDisplayType
	{
		LargeIcon = 1,
		SmallIconWithLabel = 2,
		SmallIcon = 3,
		MenuItem = 4,
		LargeMenuItem = 5,
		ThumbnailMenuItem = 6,
		HideTextAndArrow = SmallIcon
	}
}
