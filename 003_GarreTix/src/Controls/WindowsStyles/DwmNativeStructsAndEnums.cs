/*
 * Native DWM values for setting a window's corner-rounding preference through
 * DwmSetWindowAttribute.
 */
using GarreTix.Controls.ZoomControl;

namespace GarreTix.Controls.WindowsStyles
{
	public enum DWMWINDOWATTRIBUTE
	{
		DWMWA_WINDOW_CORNER_PREFERENCE = 33
	}

	public enum DWM_WINDOW_CORNER_PREFERENCE
	{
		DWMWA_DEFAULT = 0,
		DWMWCP_DONOTROUND = 1,
		DWMWCP_ROUND = 2,
		DWMWCP_ROUNDSMALL = 3
	}
}
