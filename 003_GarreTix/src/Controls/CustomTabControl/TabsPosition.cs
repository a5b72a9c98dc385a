/*
 * Places the custom tab control's tabs along the top or left.
 */
namespace GarreTix.Controls.CustomTabControl
{
	public enum TabsPosition
	{
		Top,
		Left
	}
}
