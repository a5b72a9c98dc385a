/*
 * Holds one visual theme for a Windows Forms UI as mutable public members. It covers colors for
 * windows, tabs, menus, panels, lists, text boxes, scrollbars, buttons, rulers and the ribbon,
 * plus corner roundings and font choices. Every member starts from an initializer, many of them
 * built from SystemColors and SystemFonts when the instance is created. The parameterless
 * constructor then sets the roundings and derives some scrollbar colors from others, while the
 * second constructor copies most members from another instance. ZoomStyle rebuilds a zoomed button
 * font and rescales the roundings, and the Set methods push one color into a group of related
 * members in a single call. No setter validates or clamps its value.
 */
using GarreTix.Common.Drawing;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarreTix.Common.Gui.Rendering
{
    /// <summary>
    /// A plain container with no events or change notification, so assigning a member only affects
    /// code that reads it afterwards. Color members are structs and are held by value, while
    /// ControlStyle and Font members are held by reference.
    /// </summary>
    public class ApplicationStyle
    {
        /// <summary>
        /// Only stored here and copied by the copy constructor; nothing in this class reads it.
        /// </summary>
        public Boolean IsDarkMode { get; set; }
        /// <summary>
        /// SetAccentForeColor reads this flag and recolors the two ribbon context-tab styles only
        /// when it is true, so set it before calling that method.
        /// </summary>
        public Boolean IsCustomWindowStyle { get; set; }
        /// <summary>
        /// ZoomStyle writes this field directly and scales it in place. After a zoom,
        /// DefaultRounding returns the scaled value, not the one a caller last assigned.
        /// </summary>
        private int defaultRounding;
        /// <summary>
        /// Unlike the other roundings this one cannot be null, so ZoomStyle always scales it. The
        /// parameterless constructor sets it to 5.
        /// </summary>
        public int DefaultRounding
        {
            get { return defaultRounding; }
            set { defaultRounding = value; }
        }

        /// <summary>
        /// For this and the other nullable roundings, null means no value is set. ZoomStyle skips
        /// null fields, so a null stays null through any number of zoom calls.
        /// </summary>
        private int? ribbonItemRounding;
        public int? RibbonItemRounding
        {
            get { return ribbonItemRounding; }
            set { ribbonItemRounding = value; }
        }

        /// <summary>
        /// The parameterless constructor sets this to 8, and ZoomStyle scales it like the other
        /// non-null roundings.
        /// </summary>
        private int? ribbonRounding;
        public int? RibbonRounding
        {
            get { return ribbonRounding; }
            set { ribbonRounding = value; }
        }

        /// <summary>
        /// The parameterless constructor sets this to 3.
        /// </summary>
        private int? menuItemRounding;
        public int? MenuItemRounding
        {
            get { return menuItemRounding; }
            set { menuItemRounding = value; }
        }

        /// <summary>
        /// The parameterless constructor gives this no value, so it stays null unless a caller or
        /// the copy constructor sets it.
        /// </summary>
        private int? listItemRounding;
        public int? ListItemRounding
        {
            get { return listItemRounding; }
            set { listItemRounding = value; }
        }

        /// <summary>
        /// The parameterless constructor assigns this field directly to 15. Because the setter only
        /// stores the value, that has the same effect as going through ScrollbarRounding.
        /// </summary>
        private int? scrollbarRounding;

        public int? ScrollbarRounding
        {
            get { return scrollbarRounding; }
            set { scrollbarRounding = value; }
        }

        /// <summary>
        /// The parameterless constructor assigns this field directly to 2.
        /// </summary>
        private int? arrowRounding;

        public int? ArrowRounding
        {
            get { return arrowRounding; }
            set { arrowRounding = value; }
        }

        /// <summary>
        /// Defaults to true, whereas IsDarkMode and IsCustomWindowStyle start at the Boolean
        /// default of false.
        /// </summary>
        public Boolean IsCustomTabControl { get; set; } = true;
        /// <summary>
        /// Defaults built on SystemColors follow the platform's system color scheme rather than
        /// fixed RGB values. The tab bar, menu and ribbon groups further down mostly use fixed
        /// colors instead.
        /// </summary>
        public Color WindowBackgroundColor { get; set; } = SystemColors.Control;
        public Color WindowForeColor { get; set; } = SystemColors.ControlText;
        public Color WorkspaceBackgroundColor { get; set; } = SystemColors.AppWorkspace;
        public Color NavigationBarBackgroundColor { get; set; } = Color.DodgerBlue;
        public Color NavigationBarForeColor { get; set; } = Color.White;
        public Color FilterBarBackgroundColor { get; set; } = Color.DodgerBlue;
        public Color FilterBarForeColor { get; set; } = Color.White;
        public Color TabControlIconColor { get; set; } = Color.Black;
        /// <summary>
        /// Computed when each instance is built, by passing the system control color and a factor
        /// of 0.1 to DrawingUtils.DarkerColor. The hover tab background below uses LighterColor
        /// with 0.2, and the hover menu tab background uses DarkerColor with 0.1.
        /// </summary>
        public Color TabControlTabBackgroundColor { get; set; } = GarreTix.Common.Drawing.DrawingUtils.DarkerColor(SystemColors.Control, 0.1);
        public Color TabControlTabBorderColor { get; set; } = SystemColors.ControlDark;
        public Color TabControlTabForeColor { get; set; } = SystemColors.ControlText;
        public Color TabControlActiveTabBackgroundColor { get; set; } = SystemColors.Control;
        public Color TabControlTabPageBackgroundColor { get; set; } = SystemColors.Control;
        public Color TabControlActiveTabBorderColor { get; set; } = SystemColors.ControlDark;
        public Color TabControlActiveTabForeColor { get; set; } = SystemColors.ControlText;
        public Color TabControlHoverTabBackgroundColor { get; set; } = GarreTix.Common.Drawing.DrawingUtils.LighterColor(SystemColors.Control, 0.2);
        public Color TabControlHoverTabBorderColor { get; set; } = SystemColors.ControlDark;
        public Color TabControlHoverTabForeColor { get; set; } = SystemColors.ControlText;
        public Color TabControlHoverMenuTabBackgroundColor { get; set; } = GarreTix.Common.Drawing.DrawingUtils.DarkerColor(SystemColors.Control, 0.1);
        public Color TabControlHoverMenuTabBorderColor { get; set; } = SystemColors.ControlDark;
        public Color TabControlHoverMenuTabForeColor { get; set; } = SystemColors.ControlText;
        /// <summary>
        /// Declared as a public field rather than a property, unlike its neighbours, so code that
        /// enumerates properties will not see it. SetAccentColor writes it.
        /// </summary>
        public Color TabControlActiveTabAccentBackgroundColor = Color.DodgerBlue;
        public Color TabControlActiveTabAccentForeColor { get; set; } = Color.White;

        /// <summary>
        /// SetWindowTitleColors overwrites TabBarBackgroundColor, TabForeColor and
        /// HoverTabForeColor in one call.
        /// </summary>
        public Color TabBarBackgroundColor { get; set; } = Color.FromArgb(255, 255, 255);
        public Color TabColor1 { get; set; } = Color.FromArgb(220, 220, 220);
        public Color TabColor2 { get; set; } = Color.FromArgb(210, 210, 210);
        public Color TabForeColor { get; set; } = Color.FromArgb(60, 60, 60);
        /// <summary>
        /// Color.FromArgb with four arguments takes alpha first, so (30, 0, 0, 0) is black at alpha
        /// 30 of 255, about 12% opacity. The same value is used for the tab border, separator,
        /// hover fills and highlight border.
        /// </summary>
        public Color TabBorder { get; set; } = Color.FromArgb(30, 0, 0, 0);
        public Color TabSeparator { get; set; } = Color.FromArgb(30, 0, 0, 0);
        public Color HoverTabColor1 { get; set; } = Color.FromArgb(30, 0, 0, 0);
        public Color HoverTabColor2 { get; set; } = Color.FromArgb(30, 0, 0, 0);
        public Color HoverTabForeColor { get; set; } = Color.FromArgb(255, 255, 255);
        public Color HighlightTabBorderColor { get; set; } = Color.FromArgb(30, 0, 0, 0);
        /// <summary>
        /// The highlighted tab defaults to opaque white with black text, set apart from the
        /// translucent hover shades above.
        /// </summary>
        public Color HighlightTabColor1 { get; set; } = Color.White;
        public Color HighlightTabColor2 { get; set; } = Color.White;
        public Color HighlightTabForeColor { get; set; } = Color.FromArgb(0, 0, 0);

        /// <summary>
        /// SetAccentColor overwrites this background and SetAccentForeColor overwrites the matching
        /// fore color.
        /// </summary>
        public Color SectionHighlightColor { get; set; } = Color.DodgerBlue;
        public Color SectionHighlightForeColor { get; set; } = Color.White;

        /// <summary>
        /// Color.FromArgb(alpha, baseColor) keeps the base RGB and replaces only its alpha. Alpha
        /// 100 gives about 39% opacity (100/255) and alpha 200 about 78%.
        /// </summary>
        public Color TextHighlightColor { get; set; } = Color.FromArgb(100, Color.DodgerBlue);
        public Color TextHighlightBorderColor { get; set; } = Color.FromArgb(200, Color.DodgerBlue);
        /// <summary>
        /// The inactive text highlight uses the same two alphas over grey 122,122,122, so it
        /// differs from the active one only in hue.
        /// </summary>
        public Color InactiveTextHighlightColor { get; set; } = Color.FromArgb(100, Color.FromArgb(122, 122, 122));
        public Color InactiveTextHighlightBorderColor { get; set; } = Color.FromArgb(200, Color.FromArgb(122, 122, 122));
        /// <summary>
        /// DodgerBlue at alpha 40, about 16% opacity.
        /// </summary>
        public Color MenuWiderContextColor { get; set; } = Color.FromArgb(40, Color.DodgerBlue);
        public Color MenuBackgroundColor1 { get; set; } = Color.FromArgb(235, 235, 235);
        public Color MenuBackgroundColor2 { get; set; } = Color.FromArgb(235, 235, 235);
        public Color MenuForeColor { get; set; } = Color.Black;
        public Color MenuHoverColor1 { get; set; } = Color.LightSkyBlue;
        public Color MenuHoverColor2 { get; set; } = Color.LightSkyBlue;
        public Color MenuHoverBorderColor { get; set; } = Color.DodgerBlue;
        public Color MenuHoverForeColor { get; set; } = Color.Black;
        public Color MenuBorderColor { get; set; } = Color.FromArgb(215, 215, 215);
        /// <summary>
        /// Black at alpha 150, about 59% opacity.
        /// </summary>
        public Color MenuSeparatorColor { get; set; } = Color.FromArgb(150, Color.Black);
        public Color PanelTitleColor1 { get; set; } = Color.LightGray;
        public Color PanelTitleColor2 { get; set; } = Color.LightGray;
        public Color PanelTitleForeColor { get; set; } = Color.FromArgb(60, 60, 60);
        /// <summary>
        /// SetAccentColor overwrites both active panel title colors, and SetAccentForeColor
        /// overwrites ActivePanelTitleForeColor.
        /// </summary>
        public Color ActivePanelTitleColor1 { get; set; } = Color.DodgerBlue;
        public Color ActivePanelTitleColor2 { get; set; } = Color.DodgerBlue;
        public Color ActivePanelTitleForeColor { get; set; } = Color.White;
        public Color HoverPanelTitleColor1 { get; set; } = Color.WhiteSmoke;
        public Color HoverPanelTitleColor2 { get; set; } = Color.WhiteSmoke;
        public Color HoverPanelTitleForeColor { get; set; } = Color.Black;
        public Color ActivePanelBackgroundColor { get; set; } = Color.White;
        public Color ActivePanelForeColor { get; set; } = Color.Black;
        /// <summary>
        /// Starts from the system control color, while the active panel background above is fixed
        /// white.
        /// </summary>
        public Color PanelBackgroundColor { get; set; } = SystemColors.Control;
        public Color PanelBorderColor { get; set; } = Color.FromArgb(200, 200, 200);
        public Color PanelForeColor { get; set; } = Color.FromArgb(40, 40, 40);
        public Color PanelLighterForeColor { get; set; } = Color.Gray;
        public Color PanelCursorColor { get; set; } = Color.DodgerBlue;
        public Color PanelSelectionColor { get; set; } = Color.FromArgb(50, Color.DodgerBlue);
        public Color PanelHeadingForeColor { get; set; } = Color.FromArgb(0, 28, 98);
        public Color PanelLinkColor { get; set; } = Color.DodgerBlue;
        public Color PanelAnnotationColor { get; set; } = Color.FromArgb(40, 40, 40);
        public Color LinkColor { get; set; } = Color.DodgerBlue;
        public Color SideMenuBackgroundColor { get; set; } = Color.White;
        public Color SideMenuForeColor { get; set; } = Color.Black;
        public Color SideSubMenuBackgroundColor { get; set; } = Color.FromArgb(245, 245, 245);
        public Color SideSubMenuForeColor { get; set; } = Color.Black;

        /// <summary>
        /// Defaults to true. In this class it is only stored and copied.
        /// </summary>
        public Boolean TextBoxUseSystemTheme { get; set; } = true;
        public Color TextBoxHoverBorderColor { get; set; } = SystemColors.ActiveBorder;
        public Color TextBoxHoverBackgroundColor { get; set; } = SystemColors.Window;
        public Color TextBoxFocusedBorderColor { get; set; } = SystemColors.ActiveBorder;
        public Color TextBoxBorderColor { get; set; } = SystemColors.WindowFrame;
        public Color TextBoxBackgroundColor { get; set; } = SystemColors.Window;
        public Color TextBoxForeColor { get; set; } = SystemColors.WindowText;
        public Color TextBoxEvenLine { get; set; } = Color.FromArgb(235, 235, 235);
        /// <summary>
        /// The current-line tint is DodgerBlue at alpha 40. The even-line color is an opaque light
        /// grey.
        /// </summary>
        public Color TextBoxCurrentLine { get; set; } = Color.FromArgb(40, Color.DodgerBlue);
        public Color TextBoxLineNumber { get; set; } = Color.DodgerBlue;
        /// <summary>
        /// The parameterless constructor replaces five of the scrollbar initializers below: both
        /// arrow colors for hover and pressed, the normal arrow color, and the hover and pressed
        /// button backgrounds. It sets them from the other scrollbar colors or to a fixed dark
        /// grey.
        /// </summary>
        public Color ScrollbarHoverBackgroundColor { get; set; } = SystemColors.ControlLight;
        public Color ScrollbarBackgroundColor { get; set; } = SystemColors.Control;
        public Color ScrollbarThumbBackgroundColor { get; set; } = SystemColors.ControlDark;
        public Color ScrollbarArrowColor { get; set; } = SystemColors.ControlDark;
        public Color ScrollbarHoverArrowColor { get; set; } = SystemColors.ControlLightLight;
        public Color ScrollbarPressedArrowColor { get; set; } = SystemColors.ControlLight;
        public Color ScrollbarHoverThumbBackgroundColor { get; set; } = SystemColors.ControlDarkDark;
        public Color ScrollbarPressedThumbBackgroundColor { get; set; } = SystemColors.ControlDarkDark;
        /// <summary>
        /// Transparent by default, so the scrollbar button shows whatever is drawn beneath it until
        /// it is hovered or pressed.
        /// </summary>
        public Color ScrollbarButtonBackgroundColor { get; set; } = Color.Transparent;
        public Color ScrollbarHoverButtonBackgroundColor { get; set; } = SystemColors.ControlDarkDark;
        public Color ScrollbarPressedButtonBackgroundColor { get; set; } = SystemColors.ControlDarkDark;

        public Color HoverListBorderColor { get; set; } = SystemColors.WindowFrame;
        public Color ActiveListBorderColor { get; set; } = SystemColors.ActiveBorder;
        public Color ListBorderColor { get; set; } = SystemColors.ControlDark;
        public Color ListBackgroundColor { get; set; } = SystemColors.Window;
        public Color ListForeColor { get; set; } = SystemColors.WindowText;
        /// <summary>
        /// Black at alpha 80, about 31% opacity.
        /// </summary>
        public Color ListButtonForeColor { get; set; } = Color.FromArgb(80, Color.Black);
        public Color ListButtonHighlightColor { get; set; } = Color.DodgerBlue;
        /// <summary>
        /// Black at alpha 10, about 4% opacity, which gives alternate rows only a faint tint.
        /// </summary>
        public Color ListAlternateRowColor { get; set; } = Color.FromArgb(10, Color.Black);
        public Color ListDescriptionForeColor { get; set; } = Color.Gray;
        /// <summary>
        /// Black at alpha 160, about 63% opacity.
        /// </summary>
        public Color CheckSymbolColor { get; set; } = Color.FromArgb(160, Color.Black);
        public Color ListGroupHeaderForeColor { get; set; } = Color.FromArgb(20, 20, 20);
        public Color ListGroupHeaderBackgroundColor { get; set; } = Color.Transparent;
        public Color ListGroupBackgroundColor { get; set; } = Color.WhiteSmoke;
        public Color ListHoverGroupBackgroundColor { get; set; } = Color.White;
        public Color ListSelectionColorBorder { get; set; } = Color.DodgerBlue;
        public Color ListSelectionColor1 { get; set; } = Color.LightSkyBlue;
        public Color ListSelectionColor2 { get; set; } = Color.LightSkyBlue;
        public Color ListSelectionForeColor { get; set; } = Color.Black;
        public Color InactiveListSelectionBorderColor { get; set; } = Color.FromArgb(122, 122, 122);
        public Color InactiveListSelectionColor1 { get; set; } = Color.FromArgb(232, 232, 232);
        public Color InactiveListSelectionColor2 { get; set; } = Color.FromArgb(232, 232, 232);
        public Color InactiveListSelectionForeColor { get; set; } = Color.Black;
        public Color GridHeaderForeColor { get; set; } = SystemColors.ControlText;
        public Color GridHeaderBackgroundColor1 { get; set; } = SystemColors.ButtonFace;
        public Color GridHeaderBackgroundColor2 { get; set; } = SystemColors.ButtonFace;

        public Color SideInfoPanelBackgroundColor { get; set; } = Color.FromArgb(235, 235, 235);
        public Color SideInfoPanelForeColor { get; set; } = Color.Black;

        public Color UnderlinedButtonUnderlineColor { get; set; } = Color.DarkGray;
        public Color UnderlinedButtonBackgroundColor { get; set; } = Color.Transparent;
        public Color UnderlinedButtonForeColor { get; set; } = Color.Black;
        public Color HoverUnderlinedButtonUnderlineColor { get; set; } = Color.DodgerBlue;
        public Color HoverUnderlinedButtonBackgroundColor { get; set; } = Color.LightSkyBlue;
        public Color HoverUnderlinedButtonForeColor { get; set; } = Color.Black;

        public Color MultiSelectHighlightColor { get; set; } = Color.LightSkyBlue;
        public Color InactiveMultiSelectHighlightColor { get; set; } = Color.FromArgb(192, 192, 192);
        public Color CheckedColor1 { get; set; } = Color.LightSkyBlue;
        public Color CheckedColor2 { get; set; } = Color.LightSkyBlue;
        public Color CheckedBorderColor { get; set; } = Color.DodgerBlue;
        /// <summary>
        /// Defaults to true and, like TextBoxUseSystemTheme, is only stored and copied here.
        /// </summary>
        public Boolean ButtonUseSystemTheme { get; set; } = true;
        public Color ButtonBackgroundColor1 { get; set; } = Color.LightGray;
        public Color ButtonBackgroundColor2 { get; set; } = Color.LightGray;
        public Color ButtonBorderColor { get; set; } = Color.Gray;
        public Color ButtonForeColor { get; set; } = Color.Black;
        /// <summary>
        /// The button hover fills are black at alpha 50 and the hover border black at alpha 100, so
        /// hovering darkens whatever button color is beneath.
        /// </summary>
        public Color ButtonHoverColor1 { get; set; } = Color.FromArgb(50, 0, 0, 0);
        public Color ButtonHoverColor2 { get; set; } = Color.FromArgb(50, 0, 0, 0);
        public Color ButtonHoverBorderColor { get; set; } = Color.FromArgb(100, 0, 0, 0);
        public Color ButtonHoverForeColor { get; set; } = Color.Black;
        /// <summary>
        /// Built from Gray, Gray and Black when the instance is created. Because it is declared
        /// nullable, readers must allow a caller to have cleared it to null.
        /// </summary>
        public ControlStyle? PressedButton { get; set; } = new ControlStyle(Color.Gray, Color.Gray, Color.Black);
        public Color ButtonDisabledBackgroundColor1 { get; set; } = Color.FromArgb(175, 175, 175);
        public Color ButtonDisabledBackgroundColor2 { get; set; } = Color.FromArgb(175, 175, 175);
        public Color ButtonDisabledBorderColor { get; set; } = Color.FromArgb(175, 175, 175);
        public Color ButtonDisabledForeColor { get; set; } = Color.FromArgb(130, 130, 130);

        public Color ForeColor { get; set; } = Color.Black;
        /// <summary>
        /// Alpha 0 makes this fully transparent, so by default no hover border is visible.
        /// </summary>
        public Color HoverBorderColor { get; set; } = Color.FromArgb(0, Color.Black);
        public Color HoverColor1 { get; set; } = Color.FromArgb(20, Color.Black);
        public Color HoverColor2 { get; set; } = Color.FromArgb(20, Color.Black);
        public Color HoverForeColor { get; set; } = Color.Black;
        public Color ActiveItemMarkerColor { get; set; } = Color.DodgerBlue;
        /// <summary>
        /// The active side-menu background is DodgerBlue at alpha 30; the hover background below is
        /// black at alpha 15.
        /// </summary>
        public Color ActiveSideMenuBackgroundColor { get; set; } = Color.FromArgb(30, Color.DodgerBlue);
        public Color HoverSideMenuBackgroundColor { get; set; } = Color.FromArgb(15, Color.Black);

        /// <summary>
        /// The drag-hover border is DodgerBlue at alpha 100 and the fills are white at alpha 100,
        /// both about 39% opacity.
        /// </summary>
        public Color DragHoverBorderColor { get; set; } = Color.FromArgb(100, Color.DodgerBlue);
        public Color DragHoverColor1 { get; set; } = Color.FromArgb(100, Color.White);
        public Color DragHoverColor2 { get; set; } = Color.FromArgb(100, Color.White);
        public Color DragHoverForeColor { get; set; } = Color.Black;

        public Color ControlBorder { get; set; } = SystemColors.ControlDarkDark;
        public Color ControlHighlight { get; set; } = SystemColors.Highlight;
        public Color RulerActiveAreaColor { get; set; } = SystemColors.Window;
        public Color RulerActiveAreaTickColor { get; set; } = SystemColors.WindowText;
        public Color RulerInactiveAreaColor { get; set; } = SystemColors.ControlDark;
        public Color RulerInactiveAreaTickColor { get; set; } = SystemColors.ControlLightLight;
        public Color RulerBorderColor { get; set; } = SystemColors.ControlDarkDark;
        /// <summary>
        /// The system highlight color at alpha 140, about 55% opacity.
        /// </summary>
        public Color RulerSelectionColor { get; set; } = Color.FromArgb(140, SystemColors.Highlight);
        public Color RulerTabColor { get; set; } = SystemColors.ControlText;

        /// <summary>
        /// Each initializer creates a separate ControlStyle object per instance. The copy
        /// constructor copies these references, so a copy and its source then share the same
        /// objects, and a change to a member of one shows in the other.
        /// </summary>
        public ControlStyle PanelGroupBodyStyle { get; set; } = new ControlStyle();
        public ControlStyle HoverPanelGroupBodyStyle { get; set; } = new ControlStyle();

        /// <summary>
        /// These markers are fixed DodgerBlue; the Set methods in this class do not update them.
        /// </summary>
        public Color RibbonActiveTabMarker { get; set; } = Color.DodgerBlue;
        public Color RibbonHoverTabMarker { get; set; } = Color.DodgerBlue;
        public ControlStyle RibbonTabStyle { get; set; } = new ControlStyle();
        public ControlStyle RibbonActiveTabStyle { get; set; } = new ControlStyle();
        public ControlStyle RibbonHoverTabStyle { get; set; } = new ControlStyle();
        /// <summary>
        /// SetAccentForeColor passes this as the first argument to DrawingUtils.CombineColors, so
        /// it must be set before that call to affect the context tab's fore color.
        /// </summary>
        public Color RibbonContextTabBaseColor { get; set; } = Color.DodgerBlue;
        public ControlStyle RibbonContextTabStyle { get; set; } = new ControlStyle();
        /// <summary>
        /// SetAccentForeColor combines this with the text color for the active context tab, in the
        /// same way as the base color above.
        /// </summary>
        public Color RibbonActiveContextTabBaseColor { get; set; } = Color.DodgerBlue;
        public ControlStyle RibbonActiveContextTabStyle { get; set; } = new ControlStyle();
        public ControlStyle RibbonTabPageStyle { get; set; } = new ControlStyle();
        public ControlStyle RibbonActiveTabPageStyle { get; set; } = new ControlStyle();
        public ControlStyle RibbonBodyStyle { get; set; } = new ControlStyle();
        public ControlStyle RibbonGroupStyle { get; set; } = new ControlStyle();
        public ControlStyle RibbonHoverGroupStyle { get; set; } = new ControlStyle();
        public ControlStyle RibbonGalleryStyle { get; set; } = new ControlStyle();
        public ControlStyle RibbonHoverItemStyle { get; set; } = new ControlStyle();
        public ControlStyle RibbonDropDownItemStyle { get; set; } = new ControlStyle();

        /// <summary>
        /// Both font names and the size are read from SystemFonts.MenuFont when the instance is
        /// built, so the UI and menu font names start out equal.
        /// </summary>
        public string DefaultUIFontName { get; set; } = SystemFonts.MenuFont.Name;
        public string DefaultMenuFontName { get; set; } = SystemFonts.MenuFont.Name;
        public float DefaultMenuFontSize { get; set; } = SystemFonts.MenuFont.Size;
        /// <summary>
        /// ZoomStyle derives ZoomedButtonFont from this font on every call. This class never
        /// disposes ButtonFont itself.
        /// </summary>
        public Font ButtonFont { get; set; } = SystemFonts.DefaultFont;

        /// <summary>
        /// These three overrides have no default. Null means no override is set, and the copy
        /// constructor carries the null over as-is.
        /// </summary>
        public Color? SidebarIconOverridenColor { get; set; }
        public Color? IconBorderColor { get; set; }
        public Color? IconFillColor { get; set; }

        /// <summary>
        /// Holds the zoom factor from the previous ZoomStyle call, starting at 1. The next call
        /// multiplies the roundings by it before storing the new factor.
        /// </summary>
        private float currentStyleZoom = 1;
        /// <summary>
        /// Starts as the shared SystemFonts.DefaultFont, which this class must not dispose.
        /// ownedZoomedButtonFont records when this field holds a font that ZoomStyle created
        /// instead.
        /// </summary>
        private Font zoomedButtonFont = SystemFonts.DefaultFont;
        private bool wasZoomed = false;
        /// <summary>
        /// Read-only. Once ZoomStyle has created a font, the next ZoomStyle call disposes the Font
        /// this returns, so read it again after each zoom rather than keeping it.
        /// </summary>
        public Font ZoomedButtonFont { get => zoomedButtonFont; }

        /// <summary>
        /// Stays false until the first ZoomStyle call and guards the dispose there, so the shared
        /// default font is never disposed. The copy constructor leaves it false, so a copy starts
        /// with the default font unowned.
        /// </summary>
        private bool ownedZoomedButtonFont = false;

        /// <summary>
        /// Field initializers have already run when this body starts. Reading
        /// ScrollbarBackgroundColor and ScrollbarThumbBackgroundColor here therefore sees their
        /// initializer values, SystemColors.Control and SystemColors.ControlDark.
        /// </summary>
        public ApplicationStyle()
        {
            // The rounding defaults are 5, 8, 3, 3, 15 and 2. ListItemRounding is left null.
            DefaultRounding = 5;
            RibbonRounding = 8;
            RibbonItemRounding = 3;
            MenuItemRounding = 3;
            scrollbarRounding = 15;
            arrowRounding = 2;
            // The hover and pressed button backgrounds take the track color, so by default the
            // buttons do not change color on hover or press. Color is a struct, so this copies the
            // value as it is now, and a later change to ScrollbarBackgroundColor does not carry
            // over.
            ScrollbarHoverButtonBackgroundColor = ScrollbarBackgroundColor;
            ScrollbarPressedButtonBackgroundColor = ScrollbarBackgroundColor;
            // The normal arrow color matches the thumb. Hovered and pressed arrows use the fixed
            // dark grey 20,20,20, which replaces their system-color initializers.
            ScrollbarArrowColor = ScrollbarThumbBackgroundColor;
            ScrollbarHoverArrowColor = Color.FromArgb(20, 20, 20);
            ScrollbarPressedArrowColor = Color.FromArgb(20, 20, 20);
        }

        /// <summary>
        /// Does not chain to the parameterless constructor, so the body above does not run. Members
        /// assigned here take the source's values, and any member not assigned keeps its
        /// initializer value. A null style throws NullReferenceException on the first access.
        /// </summary>
        public ApplicationStyle(ApplicationStyle style)
        {
            ActiveItemMarkerColor = style.ActiveItemMarkerColor;
            ActiveListBorderColor = style.ActiveListBorderColor;
            ActivePanelBackgroundColor = style.ActivePanelBackgroundColor;
            ActivePanelForeColor = style.ActivePanelForeColor;
            ActivePanelTitleColor1 = style.ActivePanelTitleColor1;
            ActivePanelTitleColor2 = style.ActivePanelTitleColor2;
            ActivePanelTitleForeColor = style.ActivePanelTitleForeColor;
            // The nullable roundings are copied through their properties, nulls included.
            ArrowRounding = style.ArrowRounding;
            ButtonBackgroundColor1 = style.ButtonBackgroundColor1;
            ButtonBackgroundColor2 = style.ButtonBackgroundColor2;
            ButtonBorderColor = style.ButtonBorderColor;
            ButtonDisabledBackgroundColor1 = style.ButtonDisabledBackgroundColor1;
            ButtonDisabledBackgroundColor2 = style.ButtonDisabledBackgroundColor2;
            ButtonDisabledBorderColor = style.ButtonDisabledBorderColor;
            ButtonDisabledForeColor = style.ButtonDisabledForeColor;
            // Copies the Font reference, so both styles share one Font object, and disposing it
            // through either one affects the other.
            ButtonFont = style.ButtonFont;
            ButtonForeColor = style.ButtonForeColor;
            ButtonHoverBorderColor = style.ButtonHoverBorderColor;
            ButtonHoverColor1 = style.ButtonHoverColor1;
            ButtonHoverColor2 = style.ButtonHoverColor2;
            ButtonHoverForeColor = style.ButtonHoverForeColor;
            ButtonUseSystemTheme = style.ButtonUseSystemTheme;
            CheckedBorderColor = style.CheckedBorderColor;
            CheckedColor1 = style.CheckedColor1;
            CheckedColor2 = style.CheckedColor2;
            CheckSymbolColor = style.CheckSymbolColor;
            ControlBorder = style.ControlBorder;
            ControlHighlight = style.ControlHighlight;
            // A private field of the other instance is readable here because both are the same
            // class. The copy continues from the same factor, so its first ZoomStyle call
            // multiplies its roundings by the source's last zoom. The zoomed font itself is not
            // copied.
            currentStyleZoom = style.currentStyleZoom;
            DefaultRounding = style.DefaultRounding;
            DefaultUIFontName = style.DefaultUIFontName;
            DragHoverBorderColor = style.DragHoverBorderColor;
            DragHoverColor1 = style.DragHoverColor1;
            DragHoverColor2 = style.DragHoverColor2;
            DragHoverForeColor = style.DragHoverForeColor;
            FilterBarBackgroundColor = style.FilterBarBackgroundColor;
            FilterBarForeColor = style.FilterBarForeColor;
            ForeColor = style.ForeColor;
            GridHeaderBackgroundColor1 = style.GridHeaderBackgroundColor1;
            GridHeaderBackgroundColor2 = style.GridHeaderBackgroundColor2;
            GridHeaderForeColor = style.GridHeaderForeColor;
            HighlightTabBorderColor = style.HighlightTabBorderColor;
            HighlightTabColor1 = style.HighlightTabColor1;
            HighlightTabColor2 = style.HighlightTabColor2;
            HighlightTabForeColor = style.HighlightTabForeColor;
            HoverBorderColor = style.HoverBorderColor;
            HoverColor1 = style.HoverColor1;
            HoverColor2 = style.HoverColor2;
            HoverForeColor = style.HoverForeColor;
            HoverListBorderColor = style.HoverListBorderColor;
            // Like the other ControlStyle members, this shares the source's object rather than
            // cloning it.
            HoverPanelGroupBodyStyle = style.HoverPanelGroupBodyStyle;
            HoverPanelTitleColor1 = style.HoverPanelTitleColor1;
            HoverPanelTitleColor2 = style.HoverPanelTitleColor2;
            HoverPanelTitleForeColor = style.HoverPanelTitleForeColor;
            HoverTabColor1 = style.HoverTabColor1;
            HoverTabColor2 = style.HoverTabColor2;
            HoverTabForeColor = style.HoverTabForeColor;
            HoverUnderlinedButtonBackgroundColor = style.HoverUnderlinedButtonBackgroundColor;
            HoverUnderlinedButtonForeColor = style.HoverUnderlinedButtonForeColor;
            HoverUnderlinedButtonUnderlineColor = style.HoverUnderlinedButtonUnderlineColor;
            IconBorderColor = style.IconBorderColor;
            IconFillColor = style.IconFillColor;
            InactiveListSelectionBorderColor = style.InactiveListSelectionBorderColor;
            InactiveListSelectionColor1 = style.InactiveListSelectionColor1;
            InactiveListSelectionColor2 = style.InactiveListSelectionColor2;
            InactiveListSelectionForeColor = style.InactiveListSelectionForeColor;
            InactiveMultiSelectHighlightColor = style.InactiveMultiSelectHighlightColor;
            InactiveTextHighlightBorderColor = style.InactiveTextHighlightBorderColor;
            InactiveTextHighlightColor = style.InactiveTextHighlightColor;
            IsCustomTabControl = style.IsCustomTabControl;
            IsCustomWindowStyle = style.IsCustomWindowStyle;
            IsDarkMode = style.IsDarkMode;
            ListAlternateRowColor = style.ListAlternateRowColor;
            ListBackgroundColor = style.ListBackgroundColor;
            ListBorderColor = style.ListBorderColor;
            ListDescriptionForeColor = style.ListDescriptionForeColor;
            ListForeColor = style.ListForeColor;
            ListGroupBackgroundColor = style.ListGroupBackgroundColor;
            ListGroupHeaderBackgroundColor = style.ListGroupHeaderBackgroundColor;
            ListGroupHeaderForeColor = style.ListGroupHeaderForeColor;
            ListHoverGroupBackgroundColor = style.ListHoverGroupBackgroundColor;
            ListSelectionColor1 = style.ListSelectionColor1;
            ListSelectionColor2 = style.ListSelectionColor2;
            ListSelectionColorBorder = style.ListSelectionColorBorder;
            ListSelectionForeColor = style.ListSelectionForeColor;
            MenuBackgroundColor1 = style.MenuBackgroundColor1;
            MenuBackgroundColor2 = style.MenuBackgroundColor2;
            MenuBorderColor = style.MenuBorderColor;
            MenuForeColor = style.MenuForeColor;
            MenuHoverBorderColor = style.MenuHoverBorderColor;
            MenuHoverColor1 = style.MenuHoverColor1;
            MenuHoverColor2 = style.MenuHoverColor2;
            MenuHoverForeColor = style.MenuHoverForeColor;
            MenuItemRounding = style.MenuItemRounding;
            MenuSeparatorColor = style.MenuSeparatorColor;
            MenuWiderContextColor = style.MenuWiderContextColor;
            MultiSelectHighlightColor = style.MultiSelectHighlightColor;
            NavigationBarBackgroundColor = style.NavigationBarBackgroundColor;
            NavigationBarForeColor = style.NavigationBarForeColor;
            PanelAnnotationColor = style.PanelAnnotationColor;
            PanelBackgroundColor = style.PanelBackgroundColor;
            PanelBorderColor = style.PanelBorderColor;
            PanelCursorColor = style.PanelCursorColor;
            PanelForeColor = style.PanelForeColor;
            PanelGroupBodyStyle = style.PanelGroupBodyStyle;
            PanelHeadingForeColor = style.PanelHeadingForeColor;
            PanelLighterForeColor = style.PanelLighterForeColor;
            PanelLinkColor = style.PanelLinkColor;
            PanelSelectionColor = style.PanelSelectionColor;
            PanelTitleColor1 = style.PanelTitleColor1;
            PanelTitleColor2 = style.PanelTitleColor2;
            PanelTitleForeColor = style.PanelTitleForeColor;
            // Copies the reference, which may be null.
            PressedButton = style.PressedButton;
            RibbonActiveContextTabStyle = style.RibbonActiveContextTabStyle;
            RibbonActiveTabMarker = style.RibbonActiveTabMarker;
            RibbonActiveTabPageStyle = style.RibbonActiveTabPageStyle;
            RibbonActiveTabStyle = style.RibbonActiveTabStyle;
            RibbonBodyStyle = style.RibbonBodyStyle;
            RibbonContextTabStyle = style.RibbonContextTabStyle;
            RibbonDropDownItemStyle = style.RibbonDropDownItemStyle;
            RibbonGalleryStyle = style.RibbonGalleryStyle;
            RibbonGroupStyle = style.RibbonGroupStyle;
            RibbonHoverGroupStyle = style.RibbonHoverGroupStyle;
            RibbonHoverItemStyle = style.RibbonHoverItemStyle;
            RibbonItemRounding = style.RibbonItemRounding;
            RibbonRounding = style.RibbonRounding;
            RibbonTabPageStyle = style.RibbonTabPageStyle;
            RibbonTabStyle = style.RibbonTabStyle;
            RulerActiveAreaColor = style.RulerActiveAreaColor;
            RulerActiveAreaTickColor = style.RulerActiveAreaTickColor;
            RulerBorderColor = style.RulerBorderColor;
            RulerInactiveAreaColor = style.RulerInactiveAreaColor;
            RulerInactiveAreaTickColor = style.RulerInactiveAreaTickColor;
            RulerSelectionColor = style.RulerSelectionColor;
            RulerTabColor = style.RulerTabColor;
            ScrollbarArrowColor = style.ScrollbarArrowColor;
            ScrollbarBackgroundColor = style.ScrollbarBackgroundColor;
            ScrollbarButtonBackgroundColor = style.ScrollbarButtonBackgroundColor;
            ScrollbarHoverArrowColor = style.ScrollbarHoverArrowColor;
            ScrollbarHoverBackgroundColor = style.ScrollbarHoverBackgroundColor;
            ScrollbarHoverButtonBackgroundColor = style.ScrollbarHoverButtonBackgroundColor;
            ScrollbarHoverThumbBackgroundColor = style.ScrollbarHoverThumbBackgroundColor;
            ScrollbarPressedArrowColor = style.ScrollbarPressedArrowColor;
            ScrollbarPressedButtonBackgroundColor = style.ScrollbarPressedButtonBackgroundColor;
            ScrollbarPressedThumbBackgroundColor = style.ScrollbarPressedThumbBackgroundColor;
            ScrollbarRounding = style.ScrollbarRounding;
            ScrollbarThumbBackgroundColor = style.ScrollbarThumbBackgroundColor;
            SectionHighlightColor = style.SectionHighlightColor;
            SectionHighlightForeColor = style.SectionHighlightForeColor;
            SidebarIconOverridenColor = style.SidebarIconOverridenColor;
            SideInfoPanelBackgroundColor = style.SideInfoPanelBackgroundColor;
            SideInfoPanelForeColor = style.SideInfoPanelForeColor;
            SideMenuBackgroundColor = style.SideMenuBackgroundColor;
            SideMenuForeColor = style.SideMenuForeColor;
            SideSubMenuBackgroundColor = style.SideSubMenuBackgroundColor;
            SideSubMenuForeColor = style.SideSubMenuForeColor;
            TabBarBackgroundColor = style.TabBarBackgroundColor;
            TabBorder = style.TabBorder;
            TabSeparator = style.TabSeparator;
            TabColor1 = style.TabColor1;
            TabColor2 = style.TabColor2;
            TabControlActiveTabAccentForeColor = style.TabControlActiveTabAccentForeColor;
            TabControlActiveTabBackgroundColor = style.TabControlActiveTabBackgroundColor;
            TabControlActiveTabBorderColor = style.TabControlActiveTabBorderColor;
            TabControlActiveTabForeColor = style.TabControlActiveTabForeColor;
            TabControlHoverTabBackgroundColor = style.TabControlHoverTabBackgroundColor;
            TabControlHoverTabBorderColor = style.TabControlHoverTabBorderColor;
            TabControlHoverTabForeColor = style.TabControlHoverTabForeColor;
            TabControlTabBackgroundColor = style.TabControlTabBackgroundColor;
            TabControlTabBorderColor = style.TabControlTabBorderColor;
            TabControlTabForeColor = style.TabControlTabForeColor;
            TabControlTabPageBackgroundColor = style.TabControlTabPageBackgroundColor;
            TabForeColor = style.TabForeColor;
            TextBoxBackgroundColor = style.TextBoxBackgroundColor;
            TextBoxBorderColor = style.TextBoxBorderColor;
            TextBoxCurrentLine = style.TextBoxCurrentLine;
            TextBoxEvenLine = style.TextBoxEvenLine;
            TextBoxFocusedBorderColor = style.TextBoxFocusedBorderColor;
            TextBoxForeColor = style.TextBoxForeColor;
            TextBoxHoverBackgroundColor = style.TextBoxHoverBackgroundColor;
            TextBoxHoverBorderColor = style.TextBoxHoverBorderColor;
            TextBoxLineNumber = style.TextBoxLineNumber;
            TextBoxUseSystemTheme = style.TextBoxUseSystemTheme;
            TextHighlightBorderColor = style.TextHighlightBorderColor;
            TextHighlightColor = style.TextHighlightColor;
            UnderlinedButtonBackgroundColor = style.UnderlinedButtonBackgroundColor;
            UnderlinedButtonForeColor = style.UnderlinedButtonForeColor;
            UnderlinedButtonUnderlineColor = style.UnderlinedButtonUnderlineColor;
            WindowBackgroundColor = style.WindowBackgroundColor;
            WindowForeColor = style.WindowForeColor;

        }

        /// <summary>
        /// Rebuilds the zoomed button font and rescales the roundings. The font is scaled by 1 +
        /// ApplicationRenderer.AdditionalZoom, while the zoom argument only feeds the rounding
        /// factor used on the next call.
        /// </summary>
        public void ZoomStyle(float zoom, float deviceDpi)
        {
            float dpi = deviceDpi / 96f;
            // Disposes the previous zoomed font only if this method created it. On the first call
            // the field still holds the shared default font, which is left alone.
            if (ownedZoomedButtonFont) zoomedButtonFont.Dispose();
            // Always zooms from ButtonFont rather than from the previous zoomed font, so repeated
            // calls do not compound the font scaling.
            zoomedButtonFont = GarreTix.Common.Utils.ScalingHelper.ZoomFont(ButtonFont, 1 + ApplicationRenderer.AdditionalZoom);
            // From now on the field holds a font this class created and must dispose on the next
            // call.
            ownedZoomedButtonFont = true;

            // Multiplies by the factor stored on the previous call, not by the zoom just passed,
            // and the cast truncates toward zero. On a fresh style, ZoomStyle(1.5) leaves 5 as 5*1
            // = 5 and stores 1.5. ZoomStyle(2) then gives 5*1.5 = 7.5, which becomes 7, and stores
            // 2. ZoomStyle(1) then gives 7*2 = 14, because each call scales the already-scaled
            // value.
            defaultRounding = (int)(defaultRounding * currentStyleZoom);
            // int? times float yields a float?, which is cast back to int?. For example, 3 with a
            // stored factor of 1.5 gives 4.5, truncated to 4. Null fields are skipped and stay
            // null.
            if (ribbonItemRounding != null) ribbonItemRounding = (int?)((ribbonItemRounding) * currentStyleZoom);
            if (ribbonRounding != null) ribbonRounding = (int?)((ribbonRounding) * currentStyleZoom);
            if (menuItemRounding != null) menuItemRounding = (int?)((menuItemRounding) * currentStyleZoom);
            // For example, the default 15 with a stored factor of 1.5 gives 22.5, truncated to 22.
            if (scrollbarRounding != null) scrollbarRounding = (int?)((scrollbarRounding) * currentStyleZoom);
            if (arrowRounding != null) arrowRounding = (int?)((arrowRounding) * currentStyleZoom);
            // Stored only after the roundings are scaled, so this value takes effect on the next
            // call.
            currentStyleZoom = zoom;
            wasZoomed = true;
        }

        /// <summary>
        /// Writes one color into six accent members: the active-tab accent background field, the
        /// section highlight, the navigation bar and filter bar backgrounds, and both active panel
        /// title colors. The matching fore colors are set by SetAccentForeColor, not here.
        /// </summary>
        public void SetAccentColor(Color accentColor)
        {
            TabControlActiveTabAccentBackgroundColor = accentColor;
            SectionHighlightColor = accentColor;
            NavigationBarBackgroundColor = accentColor;
            FilterBarBackgroundColor = accentColor;
            ActivePanelTitleColor1 = accentColor;
            ActivePanelTitleColor2 = accentColor;
        }

        /// <summary>
        /// Sets the fore colors that pair with SetAccentColor's members, plus TabControlIconColor,
        /// which has no background counterpart there.
        /// </summary>
        public void SetAccentForeColor(Color textColor)
        {
            TabControlActiveTabAccentForeColor = textColor;
            SectionHighlightForeColor = textColor;
            NavigationBarForeColor = textColor;
            FilterBarForeColor = textColor;
            ActivePanelTitleForeColor = textColor;
            TabControlIconColor = textColor;
            // Only when IsCustomWindowStyle is true are the two ribbon context-tab fore colors
            // set, from DrawingUtils.CombineColors of their base color and the text color.
            // Otherwise they keep their current ForeColor. The ControlStyle objects are changed in
            // place, so a style copied from this one sees the change as well.
            if (IsCustomWindowStyle)
                RibbonContextTabStyle.ForeColor = DrawingUtils.CombineColors(RibbonContextTabBaseColor, textColor);
            if (IsCustomWindowStyle)
                RibbonActiveContextTabStyle.ForeColor = DrawingUtils.CombineColors(RibbonActiveContextTabBaseColor, textColor);
        }
        /// <summary>
        /// Sets the tab bar background and both the normal and hover tab fore colors. The tab
        /// fills, borders and highlight colors are left unchanged.
        /// </summary>
        public void SetWindowTitleColors(Color backgroudColor, Color foreColor)
        {
            TabBarBackgroundColor = backgroudColor;
            TabForeColor = foreColor;
            HoverTabForeColor = foreColor;
        }
    }
}
