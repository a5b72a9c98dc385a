/*
 * Holds the colours, fonts and corner roundings for ribbon drawing, each as a private field with a
 * default and a public property over it. RibbonTabHeader reads the tab font and caption colours
 * from a style. Almost every property stores its value unchanged. HeaderBackgroundColor is the
 * exception: setting it also recomputes the tab text colour, so TabForeColor must be assigned
 * after it to stick. The roundings keep 96-DPI base values in separate fields, and Scale derives
 * the public rounding properties from them; the copying constructor duplicates a style field by
 * field through reflection.
 */
using System.Drawing;

namespace GarreTix.Ribbon.RibbonControl
{
	/// <summary>
	/// A mutable settings object. A new instance has every field at its initializer and its
	/// roundings at their unscaled 96-DPI values until Scale runs.
	/// </summary>
	public class RibbonStyle
	{
		/// <summary>
		/// The initializer bypasses the setter, so the default header colour never recomputes
		/// tabForeColor. The light grey here and the black tab colour are set independently.
		/// </summary>
		private Color headerBackgroundColor = Color.FromArgb(211, 211, 211);
		public Color HeaderBackgroundColor
		{
			get => headerBackgroundColor;
			set
			{
				headerBackgroundColor = value;
				// Derives the tab caption colour from the new header colour. This overwrites any
				// earlier TabForeColor assignment, so when both are set, set HeaderBackgroundColor
				// first.
				tabForeColor = GarreTix.Common.Drawing.DrawingUtils.GetContrastTextColor(headerBackgroundColor);
			}
		}

		private Color inactiveHeaderBackgroundColor = Color.White;
		public Color InactiveHeaderBackgroundColor
		{
			get => inactiveHeaderBackgroundColor;
			set => inactiveHeaderBackgroundColor = value;
		}

		/// <summary>
		/// Each default font is a separate Font built from the system default family at 8 points. A
		/// replacement set through the property is stored by reference, not copied.
		/// </summary>
		private Font tabFont = new Font(SystemFonts.DefaultFont.FontFamily, 8f, FontStyle.Regular);
		public Font TabFont
		{
			get => tabFont;
			set => tabFont = value;
		}

		private Font groupFont = new Font(SystemFonts.DefaultFont.FontFamily, 8f, FontStyle.Regular);
		public Font GroupFont
		{
			get => groupFont;
			set => groupFont = value;
		}

		private Font itemFont = new Font(SystemFonts.DefaultFont.FontFamily, 8f, FontStyle.Regular);
		public Font ItemFont
		{
			get => itemFont;
			set => itemFont = value;
		}

		/// <summary>
		/// Gallery items default to 6 points, smaller than the 8 points of the other three fonts.
		/// </summary>
		private Font galleryItemFont = new Font(SystemFonts.DefaultFont.FontFamily, 6f, FontStyle.Regular);
		public Font GalleryItemFont
		{
			get => galleryItemFont;
			set => galleryItemFont = value;
		}

		private Color pressedBorderColor = Color.DodgerBlue;
		public Color PressedBorderColor
		{
			get => pressedBorderColor;
			set => pressedBorderColor = value;
		}

		/// <summary>
		/// Both pressed backgrounds start as the same colour, as does every numbered pair in this
		/// class. They differ only once one of them is changed.
		/// </summary>
		private Color pressedBackgroundColor1 = Color.DodgerBlue;
		public Color PressedBackgroundColor1
		{
			get => pressedBackgroundColor1;
			set => pressedBackgroundColor1 = value;
		}

		private Color pressedBackgroundColor2 = Color.DodgerBlue;
		public Color PressedBackgroundColor2
		{
			get => pressedBackgroundColor2;
			set => pressedBackgroundColor2 = value;
		}

		/// <summary>
		/// Color.FromArgb(alpha, baseColor) keeps the base RGB and replaces only alpha. An alpha of
		/// 40 out of 255 makes DodgerBlue about 16% opaque, so what lies behind shows through.
		/// </summary>
		private Color checkedBorderColor = Color.FromArgb(40, Color.DodgerBlue);
		public Color CheckedBorderColor
		{
			get => checkedBorderColor;
			set => checkedBorderColor = value;
		}

		private Color checkedBackgroundColor1 = Color.FromArgb(90, Color.DodgerBlue);
		public Color CheckedBackgroundColor1
		{
			get => checkedBackgroundColor1;
			set => checkedBackgroundColor1 = value;
		}

		private Color checkedBackgroundColor2 = Color.FromArgb(90, Color.DodgerBlue);
		public Color CheckedBackgroundColor2
		{
			get => checkedBackgroundColor2;
			set => checkedBackgroundColor2 = value;
		}


		/// <summary>
		/// Hover uses lower alpha than checked: border 20 and fill 70, against 40 and 90 for
		/// checked. The pressed colours above are fully opaque.
		/// </summary>
		private Color hoverBorderColor = Color.FromArgb(20, Color.DodgerBlue);
		public Color HoverBorderColor
		{
			get => hoverBorderColor;
			set => hoverBorderColor = value;
		}

		private Color hoverBackgroundColor1 = Color.FromArgb(70, Color.DodgerBlue);
		public Color HoverBackgroundColor1
		{
			get => hoverBackgroundColor1;
			set => hoverBackgroundColor1 = value;
		}

		private Color hoverBackgroundColor2 = Color.FromArgb(70, Color.DodgerBlue);
		public Color HoverBackgroundColor2
		{
			get => hoverBackgroundColor2;
			set => hoverBackgroundColor2 = value;
		}

		private Color lightHoverBackgroundColor = Color.FromArgb(40, Color.DodgerBlue);
		public Color LightHoverBackgroundColor
		{
			get => lightHoverBackgroundColor;
			set => lightHoverBackgroundColor = value;
		}

		private Color lightHoverBorderColor = Color.FromArgb(40, Color.DodgerBlue);
		public Color LightHoverBorderColor
		{
			get => lightHoverBorderColor;
			set => lightHoverBorderColor = value;
		}

		/// <summary>
		/// Tab-page captions default to white in both states, whereas ordinary tabs default to
		/// black. RibbonTabHeader.DrawHeader chooses between these pairs by IsPageTab.
		/// </summary>
		private Color activeTabPageForeColor = Color.White;
		public Color ActiveTabPageForeColor
		{
			get => activeTabPageForeColor;
			set => activeTabPageForeColor = value;
		}

		private Color tabPageForeColor = Color.White;
		public Color TabPageForeColor
		{
			get => tabPageForeColor;
			set => tabPageForeColor = value;
		}

		private Color activeTabForeColor = Color.Black;
		public Color ActiveTabForeColor
		{
			get => activeTabForeColor;
			set => activeTabForeColor = value;
		}

		private Color tabForeColor = Color.Black;
		public Color TabForeColor
		{
			get => tabForeColor;
			set => tabForeColor = value;
		}

		/// <summary>
		/// DrawHeader uses this for a non-active ordinary tab's caption while the parent form is
		/// not active.
		/// </summary>
		private Color inactiveFormTabForeColor = Color.Gray;
		public Color InactiveFormTabForeColor
		{
			get => inactiveFormTabForeColor;
			set => inactiveFormTabForeColor = value;
		}

		private Color groupForeColor = Color.Gray;
		public Color GroupForeColor
		{
			get => groupForeColor;
			set => groupForeColor = value;
		}

		private Color hoverSymbolColor = Color.Black; 
		public Color HoverSymbolColor
		{
			get => hoverSymbolColor;
			set => hoverSymbolColor = value;
		}

		private Color textBoxBorderColor = Color.Gray;
		public Color TextBoxBorderColor
		{
			get => textBoxBorderColor;
			set => textBoxBorderColor = value;
		}

		private Color textBoxBackgroundColor = Color.WhiteSmoke;
		public Color TextBoxBackgroundColor
		{
			get => textBoxBackgroundColor;
			set => textBoxBackgroundColor = value;
		}

		private Color hoverTextBoxBorderColor = Color.Black;
		public Color HoverTextBoxBorderColor
		{
			get => hoverTextBoxBorderColor;
			set => hoverTextBoxBorderColor = value;
		}

		private Color hoverTextBoxBackgroundColor = Color.White;
		public Color HoverTextBoxBackgroundColor
		{
			get => hoverTextBoxBackgroundColor;
			set => hoverTextBoxBackgroundColor = value;
		}


		private Color itemForeColor = Color.Black;
		public Color ItemForeColor
		{
			get => itemForeColor;
			set => itemForeColor = value;
		}

		private Color disabledItemForeColor = Color.Gray;
		public Color DisabledItemForeColor
		{
			get => disabledItemForeColor;
			set => disabledItemForeColor = value;
		}

		private Color borderColor = Color.Gray;
		public Color BorderColor
		{
			get => borderColor;
			set => borderColor = value;
		}


		private Color hoverTabBorderColor = Color.DarkGray;
		public Color HoverTabBorderColor
		{
			get => hoverTabBorderColor;
			set => hoverTabBorderColor = value;
		}

		/// <summary>
		/// Tab hover fills darken rather than tint: black at alpha 40 over whatever is beneath.
		/// </summary>
		private Color hoverTabBackgroundColor = Color.FromArgb(40, Color.Black);
		public Color HoverTabBackgroundColor
		{
			get => hoverTabBackgroundColor;
			set => hoverTabBackgroundColor = value;
		}

		private Color hoverTabBackgroundColor2 = Color.FromArgb(40, Color.Black);
		public Color HoverTabBackgroundColor2
		{
			get => hoverTabBackgroundColor2;
			set => hoverTabBackgroundColor2 = value;
		}

		private Color hoverTabPageBorderColor = Color.DarkGray;
		public Color HoverTabPageBorderColor
		{
			get => hoverTabPageBorderColor;
			set => hoverTabPageBorderColor = value;
		}
		private Color hoverTabPageBackgroundColor = Color.FromArgb(40, Color.Black);
		public Color HoverTabPageBackgroundColor
		{
			get => hoverTabPageBackgroundColor;
			set => hoverTabPageBackgroundColor = value;
		}

		private Color hoverTabPageBackgroundColor2 = Color.FromArgb(40, Color.Black);
		public Color HoverTabPageBackgroundColor2
		{
			get => hoverTabPageBackgroundColor2;
			set => hoverTabPageBackgroundColor2 = value;
		}

		private Color tabPageBorderColor = Color.FromArgb(32, 68, 162);
		public Color TabPageBorderColor
		{
			get => tabPageBorderColor;
			set => tabPageBorderColor = value;
		}

		private Color tabPageBackgroundColor = Color.FromArgb(32, 68, 162);
		public Color TabPageBackgroundColor
		{
			get => tabPageBackgroundColor;
			set => tabPageBackgroundColor = value;
		}

		private Color tabPageBackgroundColor2 = Color.FromArgb(32, 68, 162);
		public Color TabPageBackgroundColor2
		{
			get => tabPageBackgroundColor2;
			set => tabPageBackgroundColor2 = value;
		}


		private Color hoverGroupBackgroundColor1 = Color.White;
		public Color HoverGroupBackgroundColor1
		{
			get => hoverGroupBackgroundColor1;
			set => hoverGroupBackgroundColor1 = value;
		}

		private Color hoverGroupBackgroundColor2 = Color.White;
		public Color HoverGroupBackgroundColor2
		{
			get => hoverGroupBackgroundColor2;
			set => hoverGroupBackgroundColor2 = value;
		}

		private Color groupBackgroundColor1 = Color.FromArgb(240, 240, 240);
		public Color GroupBackgroundColor1
		{
			get => groupBackgroundColor1;
			set => groupBackgroundColor1 = value;
		}

		private Color groupBackgroundColor2 = Color.FromArgb(240, 240, 240);
		public Color GroupBackgroundColor2
		{
			get => groupBackgroundColor2;
			set => groupBackgroundColor2 = value;
		}

		private Color groupBorderColor = Color.LightGray;
		public Color GroupBorderColor
		{
			get => groupBorderColor;
			set => groupBorderColor = value;
		}

		/// <summary>
		/// Transparent has alpha 0, so filling with either default leaves the pixels below
		/// unchanged.
		/// </summary>
		private Color groupHeaderBackgroundColor1 = Color.Transparent;
		public Color GroupHeaderBackgroundColor1
		{
			get => groupHeaderBackgroundColor1;
			set => groupHeaderBackgroundColor1 = value;
		}

		private Color groupHeaderBackgroundColor2 = Color.Transparent;
		public Color GroupHeaderBackgroundColor2
		{
			get => groupHeaderBackgroundColor2;
			set => groupHeaderBackgroundColor2 = value;
		}

		private Color backgroundColor1 = Color.FromArgb(235, 235, 235);
		public Color BackgroundColor1
		{
			get => backgroundColor1;
			set => backgroundColor1 = value;
		}

		private Color backgroundColor2 = Color.FromArgb(235, 235, 235);
		public Color BackgroundColor2
		{
			get => backgroundColor2;
			set => backgroundColor2 = value;
		}


		/// <summary>
		/// The context-group colours are translucent: black at alpha 40 behind, and white at alpha
		/// 160 for text, with black at alpha 160 for the inactive-form text below.
		/// </summary>
		private Color contextGroupBackgroundColor = Color.FromArgb(40, Color.Black);
		public Color ContextGroupBackgroundColor
		{
			get => contextGroupBackgroundColor;
			set => contextGroupBackgroundColor = value;
		}

		private Color contextGroupForeColor = Color.FromArgb(160, Color.White);
		public Color ContextGroupForeColor
		{
			get => contextGroupForeColor;
			set => contextGroupForeColor = value;
		}

		private Color inactiveFormContextGroupForeColor = Color.FromArgb(160, Color.Black);
		public Color InactiveFormContextGroupForeColor
		{
			get => inactiveFormContextGroupForeColor;
			set => inactiveFormContextGroupForeColor = value;
		}

		private Color headerPressedBorderColor = Color.White;
		public Color HeaderPressedBorderColor
		{
			get => headerPressedBorderColor;
			set => headerPressedBorderColor = value;
		}

		private Color headerPressedBackgroundColor1 = Color.White;
		public Color HeaderPressedBackgroundColor1
		{
			get => headerPressedBackgroundColor1;
			set => headerPressedBackgroundColor1 = value;
		}

		private Color headerPressedBackgroundColor2 = Color.White;
		public Color HeaderPressedBackgroundColor2
		{
			get => headerPressedBackgroundColor2;
			set => headerPressedBackgroundColor2 = value;
		}

		private Color headerHoverBorderColor = Color.FromArgb(20, Color.White);
		public Color HeaderHoverBorderColor
		{
			get => headerHoverBorderColor;
			set => headerHoverBorderColor = value;
		}

		private Color headerHoverBackgroundColor1 = Color.FromArgb(70, Color.White);
		public Color HeaderHoverBackgroundColor1
		{
			get => headerHoverBackgroundColor1;
			set => headerHoverBackgroundColor1 = value;
		}

		private Color headerHoverBackgroundColor2 = Color.FromArgb(70, Color.White);
		public Color HeaderHoverBackgroundColor2
		{
			get => headerHoverBackgroundColor2;
			set => headerHoverBackgroundColor2 = value;
		}

		private Color hoverItemBorderColor = Color.FromArgb(100, Color.DodgerBlue);
		public Color HoverItemBorderColor
		{
			get => hoverItemBorderColor;
			set => hoverItemBorderColor = value;
		}

		private Color activeSideMenuBackgroundColor = Color.FromArgb(60, Color.DodgerBlue);
		public Color ActiveSideMenuBackgroundColor
		{
			get => activeSideMenuBackgroundColor;
			set => activeSideMenuBackgroundColor = value;
		}

		private Color hoverSideMenuBackgroundColor = Color.FromArgb(30, Color.DodgerBlue);
		public Color HoverSideMenuBackgroundColor
		{
			get => hoverSideMenuBackgroundColor;
			set => hoverSideMenuBackgroundColor = value;
		}

		private Color activeTabMarkerColor = Color.DodgerBlue;
		public Color ActiveTabMarkerColor
		{
			get => activeTabMarkerColor;
			set => activeTabMarkerColor = value;
		}

		private Color hoverTabMarkerColor = Color.FromArgb(120, Color.DodgerBlue);
		public Color HoverTabMarkerColor
		{
			get => hoverTabMarkerColor;
			set => hoverTabMarkerColor = value;
		}

		private Color dropDownItemForeColor = Color.Black;
		public Color DropDownItemForeColor
		{
			get => dropDownItemForeColor;
			set => dropDownItemForeColor = value;
		}

		private Color textBoxForeColor = Color.Black;
		public Color TextBoxForeColor
		{
			get => textBoxForeColor;
			set => textBoxForeColor = value;
		}

		/// <summary>
		/// Roundings are given at 96 DPI; Scale sets the values the renderers read for a device.
		/// </summary>
		private int basicButtonRounding = 3;
		/// <summary>
		/// Ribbon corners start at 0, and Scale only multiplies, so RibbonRounding stays 0 at any
		/// DPI unless this base value changes.
		/// </summary>
		private int basicMenuItemRounding = 3;
		private int basicRibbonRounding = 0;
		/// <summary>
		/// These start equal to the base values, so a style that is never scaled still reports the
		/// 96-DPI roundings.
		/// </summary>
		public int ButtonRounding { get; private set; } = 3;
		public int MenuItemRounding { get; private set; } = 3;
		public int RibbonRounding { get; private set; }

		public RibbonStyle()
		{
		}

		/// <summary>A copy of another style, its colours, fonts and roundings.</summary>
		public RibbonStyle(RibbonStyle style)
		{
			// GetFields with Instance and NonPublic returns the private instance fields declared
			// in RibbonStyle, including the storage behind the three rounding auto-properties, so
			// scaled roundings are copied as well as base ones. Colours and ints are copied by
			// value, while Font fields end up referring to the same Font objects as the source. A
			// null style makes GetValue throw.
			foreach (var field in typeof(RibbonStyle).GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic))
				field.SetValue(this, field.GetValue(style));
		}

		/// <summary>Scales the roundings from 96 DPI to the device's resolution.</summary>
		public void Scale(int deviceDpi, int graphicsDpi)
		{
			// Example: at 144 DPI the factor is 1.5, and 3 × 1.5 = 4.5. Math.Round's default
			// rounds halves to even, so ButtonRounding becomes 4. At 120 DPI the factor is 1.25,
			// and 3.75 rounds to 4.
			float factor = deviceDpi / 96f;
			// Each call starts again from the base fields, so scaling to 144 and then to 96 ends
			// at 3 rather than compounding.
			ButtonRounding = (int)Math.Round(basicButtonRounding * factor);
			MenuItemRounding = (int)Math.Round(basicMenuItemRounding * factor);
			RibbonRounding = (int)Math.Round(basicRibbonRounding * factor);
		}
	}
}
