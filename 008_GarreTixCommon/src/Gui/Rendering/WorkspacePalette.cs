/*
 * Overwrites an existing ApplicationStyle in place with a palette of eight base colors, taking the
 * dark or light set from the style's own IsDarkMode flag. Panels, menus, text boxes, buttons,
 * tabs, ribbon and scrollbars are all mapped onto those shared colors. Properties not assigned
 * here keep the values the style already held.
 */
using System.Drawing;
using System.Windows.Forms;

namespace GarreTix.Common.Gui.Rendering;

internal static class WorkspacePalette
{
	public static void Apply(ApplicationStyle style)
	{
		// The flag is read once and every dark/light choice below follows it, so IsDarkMode must
		// be set before Apply is called.
		var dark = style.IsDarkMode;
		var workspace = dark ? Color.FromArgb(23, 30, 42) : Color.White;
		var surface = dark ? Color.FromArgb(27, 36, 50) : Color.FromArgb(248, 249, 252);
		var raised = dark ? Color.FromArgb(32, 42, 58) : Color.FromArgb(240, 243, 249);
		var border = dark ? Color.FromArgb(52, 65, 85) : Color.FromArgb(219, 226, 239);
		var text = dark ? Color.FromArgb(230, 236, 246) : Color.FromArgb(22, 35, 59);
		var muted = dark ? Color.FromArgb(166, 181, 204) : Color.FromArgb(82, 97, 123);
		var accent = dark ? Color.FromArgb(163, 186, 255) : Color.FromArgb(37, 79, 213);
		var accentSoft = dark ? Color.FromArgb(38, 56, 93) : Color.FromArgb(231, 237, 255);

		style.PanelBackgroundColor = surface;
		style.PanelBorderColor = border;
		style.PanelForeColor = text;
		// Chained assignment gives both paired title colors the same raised value.
		style.PanelTitleColor1 = style.PanelTitleColor2 = raised;
		style.PanelTitleForeColor = text;
		style.HoverPanelTitleColor1 = style.HoverPanelTitleColor2 = accentSoft;
		style.HoverPanelTitleForeColor = text;
		style.PanelGroupBodyStyle = new ControlStyle(surface, border, text);
		// New ControlStyle objects replace the old ones, so their OtherBackgroundColors is null
		// and GetBackColor returns the background for any index.
		style.HoverPanelGroupBodyStyle = new ControlStyle(workspace, border, text);

		style.MenuBackgroundColor1 = style.MenuBackgroundColor2 = workspace;
		style.MenuBorderColor = border;
		style.MenuSeparatorColor = border;
		style.MenuForeColor = text;
		style.MenuHoverColor1 = style.MenuHoverColor2 = accentSoft;
		style.MenuHoverBorderColor = accentSoft;
		style.MenuHoverForeColor = text;
		style.MenuItemRounding = 5;

		// Text boxes follow the system theme only when Windows reports high contrast. The setting
		// is read at each call, so a later change needs Apply to run again.
		style.TextBoxUseSystemTheme = SystemInformation.HighContrast;
		style.TextBoxBackgroundColor = workspace;
		style.TextBoxForeColor = text;
		style.TextBoxBorderColor = border;
		style.TextBoxHoverBackgroundColor = dark ? Color.FromArgb(28, 42, 64) : Color.FromArgb(242, 247, 255);
		style.TextBoxHoverBorderColor = dark ? Color.FromArgb(104, 140, 207) : Color.FromArgb(103, 141, 215);
		style.TextBoxFocusedBorderColor = accent;

		// Buttons sit on the workspace color, and their hover border stays the plain border while
		// only the fill changes to accentSoft.
		style.ButtonBackgroundColor1 = style.ButtonBackgroundColor2 = workspace;
		style.ButtonBorderColor = border;
		style.ButtonForeColor = text;
		style.ButtonHoverColor1 = style.ButtonHoverColor2 = accentSoft;
		style.ButtonHoverBorderColor = border;
		style.ButtonHoverForeColor = text;

		style.TabBarBackgroundColor = raised;
		style.TabForeColor = muted;
		style.TabSeparator = border;
		style.HoverTabColor1 = style.HoverTabColor2 = accentSoft;
		style.HoverTabForeColor = text;
		style.HighlightTabColor1 = style.HighlightTabColor2 = workspace;
		style.HighlightTabBorderColor = border;
		style.HighlightTabForeColor = accent;
		style.ListSelectionColor1 = style.ListSelectionColor2 = accentSoft;
		style.ActiveItemMarkerColor = accent;

		// These lines set only ForeColor on the ribbon style objects already present, so their
		// backgrounds and borders stay as before. By contrast, RibbonBodyStyle, RibbonGroupStyle
		// and RibbonHoverItemStyle below are replaced whole.
		style.RibbonTabStyle.ForeColor = muted;
		style.RibbonActiveTabStyle.ForeColor = accent;
		style.RibbonContextTabStyle.ForeColor = dark ? Color.FromArgb(147, 197, 253) : Color.FromArgb(30, 58, 138);
		style.RibbonActiveContextTabStyle.ForeColor = dark ? Color.FromArgb(224, 231, 255) : Color.FromArgb(29, 78, 216);
		style.RibbonTabPageStyle.ForeColor = muted;
		style.RibbonActiveTabPageStyle.ForeColor = accent;
		style.RibbonActiveTabMarker = accent;
		style.RibbonHoverTabMarker = border;
		style.RibbonBodyStyle = new ControlStyle(workspace, border, text);
		style.RibbonGroupStyle = new ControlStyle(workspace, border, muted);
		// Only the background changes here; the hover group's border and text color keep their
		// earlier values.
		style.RibbonHoverGroupStyle.BackgroundColor = surface;
		style.RibbonHoverItemStyle = new ControlStyle(accentSoft, border, text);
		style.RibbonItemRounding = 5;

		style.ScrollbarBackgroundColor = surface;
		style.ScrollbarHoverBackgroundColor = raised;
		// The thumb steps from its resting color to a lighter or darker hover color, then to
		// accent while pressed.
		style.ScrollbarThumbBackgroundColor = dark ? Color.FromArgb(68, 84, 110) : Color.FromArgb(196, 206, 224);
		style.ScrollbarHoverThumbBackgroundColor = dark ? Color.FromArgb(96, 118, 154) : Color.FromArgb(156, 172, 198);
		style.ScrollbarPressedThumbBackgroundColor = accent;
		style.ScrollbarArrowColor = muted;
		style.ScrollbarHoverArrowColor = text;
		style.ScrollbarPressedArrowColor = text;
		style.ScrollbarButtonBackgroundColor = Color.Transparent;
		style.ScrollbarHoverButtonBackgroundColor = accentSoft;
		style.ScrollbarPressedButtonBackgroundColor = border;
		style.ScrollbarRounding = 4;
	}
}
