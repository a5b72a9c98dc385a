/*
 * Builds the dark theme as a new ApplicationStyle. One object initializer sets its colors, either
 * replacing nested ControlStyle objects outright or changing properties on the ones
 * ApplicationStyle already holds. Afterwards a few menu hover colors are taken from the ribbon
 * hover style set in that initializer. IsDarkMode is set to true, so WorkspacePalette.Apply takes
 * its dark branch if it is later run on this object.
 */
using System.Drawing;

namespace GarreTix.Common.Gui.Rendering;

/// <summary>
/// Stateless factory that caches nothing between calls.
/// </summary>
public static class DarkStyleDefinition
{
	/// <summary>
	/// Each call returns a separate ApplicationStyle, so a caller may change the result without
	/// affecting later calls. Colors built with FromArgb(alpha, baseColor) keep the base RGB at a
	/// lower opacity. HoverColor1 uses alpha 30 of 255, about 12% white over whatever lies beneath,
	/// and PanelSelectionColor is DodgerBlue at alpha 180.
	/// </summary>
	public static ApplicationStyle Create()
	{
		// Entries written as Name = { ... } are nested object initializers. They create no
		// ControlStyle; they set properties on the instance the getter already returns.
		// ApplicationStyle must therefore supply non-null ribbon styles, and any value not listed,
		// such as RibbonGroupStyle's ForeColor, keeps what it had. PanelGroupBodyStyle and
		// HoverPanelGroupBodyStyle are instead replaced by objects from the (background, border,
		// fore) constructor.
		var darkStyle = new ApplicationStyle
		{
			IsDarkMode = true,
			IsCustomWindowStyle = true,
			ForeColor = Color.White,
			WorkspaceBackgroundColor = Color.FromArgb(80, 80, 80),
			LinkColor = Color.LightSkyBlue,
			TabBarBackgroundColor = Color.FromArgb(60, 60, 60),
			TabColor1 = Color.FromArgb(40, 40, 40),
			TabColor2 = Color.FromArgb(60, 60, 60),
			TabBorder = Color.FromArgb(100, 100, 100),
			TabSeparator = Color.FromArgb(100, 100, 100),
			TabForeColor = Color.FromArgb(210, 210, 210),
			HoverTabColor1 = Color.FromArgb(80, 80, 80),
			HoverTabColor2 = Color.FromArgb(100, 100, 100),
			PanelGroupBodyStyle = new ControlStyle(Color.FromArgb(60, 60, 60), Color.FromArgb(80, 80, 80), Color.FromArgb(230, 230, 230)),
			HoverPanelGroupBodyStyle = new ControlStyle(Color.FromArgb(80, 80, 80), Color.FromArgb(100, 100, 100), Color.FromArgb(240, 240, 240)),
			WindowBackgroundColor = Color.FromArgb(20, 20, 20),
			WindowForeColor = Color.FromArgb(230, 230, 230),
			IconBorderColor = Color.FromArgb(230, 230, 230),
			IconFillColor = Color.FromArgb(40, 40, 40),

			ActivePanelBackgroundColor = Color.FromArgb(60, 60, 60),
			ActivePanelForeColor = Color.FromArgb(230, 230, 230),
			PanelBackgroundColor = Color.FromArgb(40, 40, 40),
			PanelForeColor = Color.FromArgb(230, 230, 230),
			PanelLighterForeColor = Color.FromArgb(200, 200, 200),
			PanelCursorColor = Color.DodgerBlue,
			PanelSelectionColor = Color.FromArgb(180, Color.DodgerBlue),
			PanelHeadingForeColor = Color.FromArgb(230, 230, 230),
			PanelTitleColor1 = Color.FromArgb(60, 60, 60),
			PanelTitleColor2 = Color.FromArgb(60, 60, 60),
			PanelTitleForeColor = Color.FromArgb(230, 230, 230),
			HoverPanelTitleColor1 = Color.FromArgb(80, 80, 80),
			HoverPanelTitleColor2 = Color.FromArgb(80, 80, 80),
			HoverPanelTitleForeColor = Color.FromArgb(250, 250, 250),
			HoverColor1 = Color.FromArgb(30, Color.White),
			HoverColor2 = Color.FromArgb(30, Color.White),
			ButtonUseSystemTheme = false,
			ButtonBackgroundColor1 = Color.FromArgb(80, 80, 80),
			ButtonBackgroundColor2 = Color.FromArgb(80, 80, 80),
			ButtonForeColor = Color.FromArgb(240, 240, 240),
			ButtonHoverColor1 = Color.FromArgb(60, 60, 100),
			ButtonHoverColor2 = Color.FromArgb(60, 60, 100),
			ButtonHoverForeColor = Color.FromArgb(255, 255, 255),
			CheckedColor1 = Color.FromArgb(60, 60, 120),
			CheckedColor2 = Color.FromArgb(60, 60, 120),
			TextBoxUseSystemTheme = false,
			TextBoxHoverBorderColor = Color.FromArgb(230, 230, 230),
			TextBoxHoverBackgroundColor = Color.FromArgb(60, 60, 60),
			TextBoxFocusedBorderColor = Color.FromArgb(210, 210, 210),
			TextBoxBorderColor = Color.FromArgb(180, 180, 180),
			TextBoxBackgroundColor = Color.FromArgb(30, 30, 30),
			TextBoxForeColor = Color.FromArgb(230, 230, 230),
			TextBoxEvenLine = Color.FromArgb(70, 70, 70),
			HoverForeColor = Color.FromArgb(250, 250, 250),
			ListBackgroundColor = Color.FromArgb(60, 60, 60),
			ListGroupHeaderForeColor = Color.FromArgb(230, 230, 230),
			ListForeColor = Color.FromArgb(230, 230, 230),
			ListAlternateRowColor = Color.FromArgb(20, Color.White),
			ListDescriptionForeColor = Color.FromArgb(180, 180, 180),
			ListGroupBackgroundColor = Color.FromArgb(60, 60, 60),
			ListHoverGroupBackgroundColor = Color.FromArgb(80, 80, 80),
			ListBorderColor = Color.FromArgb(180, 180, 180),
			ActiveListBorderColor = Color.FromArgb(210, 210, 210),
			HoverListBorderColor = Color.FromArgb(230, 230, 230),
			GridHeaderBackgroundColor1 = Color.FromArgb(60, 60, 60),
			GridHeaderBackgroundColor2 = Color.FromArgb(60, 60, 60),
			GridHeaderForeColor = Color.FromArgb(250, 250, 250),
			SideMenuBackgroundColor = Color.FromArgb(60, 60, 60),
			SideMenuForeColor = Color.FromArgb(250, 250, 250),
			SideSubMenuBackgroundColor = Color.FromArgb(80, 80, 80),
			SideSubMenuForeColor = Color.FromArgb(250, 250, 250),
			PanelLinkColor = Color.DodgerBlue,
			PanelAnnotationColor = Color.FromArgb(230, 230, 230),
			SideInfoPanelBackgroundColor = Color.FromArgb(40, 40, 40),
			SideInfoPanelForeColor = Color.FromArgb(230, 230, 230),
			SidebarIconOverridenColor = Color.FromArgb(230, 230, 230),
			ControlBorder = Color.FromArgb(220, 220, 220),
			ControlHighlight = Color.DodgerBlue,
			CheckSymbolColor = Color.White,
			ActiveItemMarkerColor = Color.DodgerBlue,
			ActiveSideMenuBackgroundColor = Color.FromArgb(30, Color.White),
			HoverSideMenuBackgroundColor = Color.FromArgb(15, Color.White),
			TabControlTabBackgroundColor = Color.FromArgb(100, 100, 100),
			TabControlTabBorderColor = Color.FromArgb(80, 80, 80),
			TabControlTabForeColor = Color.FromArgb(220, 220, 220),
			TabControlTabPageBackgroundColor = Color.FromArgb(40, 40, 40),
			TabControlActiveTabBackgroundColor = Color.FromArgb(40, 40, 40),
			TabControlActiveTabBorderColor = Color.FromArgb(80, 80, 80),
			TabControlActiveTabForeColor = Color.FromArgb(230, 230, 230),
			TabControlHoverTabBackgroundColor = Color.FromArgb(70, 70, 70),
			TabControlHoverTabBorderColor = Color.FromArgb(80, 80, 80),
			TabControlHoverTabForeColor = Color.FromArgb(240, 240, 240),
			TabControlHoverMenuTabBackgroundColor = Color.FromArgb(70, 70, 70),
			TabControlHoverMenuTabBorderColor = Color.FromArgb(80, 80, 80),
			TabControlHoverMenuTabForeColor = Color.FromArgb(240, 240, 240),
			ScrollbarHoverBackgroundColor = Color.FromArgb(90, 90, 90),
			ScrollbarBackgroundColor = Color.FromArgb(80, 80, 80),
			ScrollbarThumbBackgroundColor = Color.FromArgb(120, 120, 120),
			ScrollbarHoverThumbBackgroundColor = Color.FromArgb(180, 180, 180),
			ScrollbarPressedThumbBackgroundColor = Color.FromArgb(200, 200, 200),
			ScrollbarArrowColor = Color.FromArgb(160, 160, 160),
			ScrollbarHoverArrowColor = Color.FromArgb(40, 40, 40),
			ScrollbarPressedArrowColor = Color.FromArgb(20, 20, 20),
			ScrollbarButtonBackgroundColor = Color.Transparent,
			ScrollbarHoverButtonBackgroundColor = Color.FromArgb(120, 120, 120),
			ScrollbarPressedButtonBackgroundColor = Color.FromArgb(160, 160, 160),
			RibbonTabStyle = {ForeColor = Color.FromArgb(220, 220, 220)},
			RibbonActiveTabStyle = {ForeColor = Color.FromArgb(220, 220, 220)},
			RibbonActiveTabMarker = Color.DodgerBlue,
			RibbonHoverTabMarker = Color.FromArgb(40, Color.White),
			RibbonTabPageStyle = {ForeColor = Color.FromArgb(220, 220, 220), BackgroundColor = Color.FromArgb(40, 40, 40)},
			RibbonActiveTabPageStyle = {ForeColor = Color.FromArgb(220, 220, 220)},
			RibbonBodyStyle = {ForeColor = Color.FromArgb(220, 220, 220), BackgroundColor = Color.FromArgb(40, 40, 40)},
			RibbonGalleryStyle = {ForeColor = Color.FromArgb(220, 220, 220)},
			RibbonGroupStyle = {BackgroundColor = Color.FromArgb(40, 40, 40), BorderColor = Color.FromArgb(80, 80, 80)},
			RibbonHoverGroupStyle = {BackgroundColor = Color.FromArgb(60, 60, 60)},
			RibbonHoverItemStyle =
				{BorderColor = Color.FromArgb(100, 100, 100), BackgroundColor = Color.FromArgb(60, 60, 100), ForeColor = Color.FromArgb(220, 220, 220)},
			RibbonDropDownItemStyle = {ForeColor = Color.FromArgb(220, 220, 220)},
			RulerActiveAreaColor = Color.FromArgb(120, 120, 120),
			RulerActiveAreaTickColor = Color.FromArgb(220, 220, 220),
			RulerInactiveAreaColor = Color.FromArgb(60, 60, 60),
			RulerInactiveAreaTickColor = Color.FromArgb(120, 120, 120),
			RulerBorderColor = Color.FromArgb(100, 100, 100),
			RulerSelectionColor = Color.FromArgb(128, Color.DodgerBlue),
			RulerTabColor = Color.FromArgb(250, 250, 250),
			MenuBackgroundColor1 = Color.FromArgb(40, 40, 40),
			MenuBackgroundColor2 = Color.FromArgb(40, 40, 40),
			MenuForeColor = Color.FromArgb(230, 230, 230),
			MenuSeparatorColor = Color.FromArgb(100, 100, 100),
		};
		// These steps run after the initializer because an object's properties cannot be read
		// inside its own initializer. The menu hover border copies the ribbon hover item's border,
		// (100,100,100).
		darkStyle.MenuHoverBorderColor = darkStyle.RibbonHoverItemStyle.BorderColor;
		// The ribbon hover background is (60,60,100), the same as ButtonHoverColor1 and
		// ButtonHoverColor2. Menus, ribbon items and buttons therefore share one hover fill in
		// this theme.
		darkStyle.MenuHoverColor1 = darkStyle.RibbonHoverItemStyle.BackgroundColor;
		// Both menu hover colors end up equal at (60,60,100).
		darkStyle.MenuHoverColor2 = darkStyle.MenuHoverColor1;
		// Pure white, matching ButtonHoverForeColor.
		darkStyle.MenuHoverForeColor = Color.FromArgb(255, 255, 255);

		// Assigned last, so the returned style carries (70,70,110) as its menu hover border
		// instead of the ribbon border copied above.
		darkStyle.MenuHoverBorderColor = Color.FromArgb(70, 70, 110);
		return darkStyle;
	}
}
