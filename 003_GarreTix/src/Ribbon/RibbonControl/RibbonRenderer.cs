using System.Drawing;
using System.Drawing.Drawing2D;

namespace GarreTix.Ribbon.RibbonControl;

/// <summary>
/// Base renderer class for Ribbon
/// </summary>
public abstract class RibbonRenderer
{
    /// <summary>
    /// Gets or sets the <see cref="RibbonStyle" />.
    /// </summary>
    /// <remarks>
    /// When a <see cref="RibbonRenderer" /> is used to draw a
    /// <see cref="RibbonControl" />, this property will be ignored. The same
    /// <see cref="RibbonStyle" /> object as the containing <see cref="RibbonControl" /> will be used;
    /// </remarks>
    public RibbonStyle Style { get; set; } = new();

    /// <summary>
    /// Gets the current DPI of the device the ribbon is on.
    /// </summary>
    public int DeviceDpi { get; private set; }

    /// <summary>
    /// Draws the hover header button.
    /// </summary>
    /// <param name="g">The <see cref="Graphics" /> object.</param>
    /// <param name="bounds">The <see cref="Rectangle" />bounding area.</param>
    public abstract void DrawHoverHeaderButton(Graphics g, Rectangle bounds);

    /// <summary>
    /// Draws the pressed header button.
    /// </summary>
    /// <param name="g">The <see cref="Graphics" /> object.</param>
    /// <param name="bounds">The <see cref="Rectangle" />bounding area.</param>
    public abstract void DrawPressedHeaderButton(Graphics g, Rectangle bounds);

    /// <summary>
    /// Draws the hover button.
    /// </summary>
    /// <param name="g">The <see cref="Graphics" /> object.</param>
    /// <param name="bounds">The <see cref="Rectangle" />bounding area.</param>
    public abstract void DrawHoverButton(Graphics g, Rectangle bounds);

    /// <summary>
    /// Draws the pressed button.
    /// </summary>
    /// <param name="g">The <see cref="Graphics" /> object.</param>
    /// <param name="bounds">The <see cref="Rectangle" />bounding area.</param>
    public abstract void DrawPressedButton(Graphics g, Rectangle bounds);

    /// <summary>
    /// Draws the light hover button.
    /// </summary>
    /// <param name="g">The <see cref="Graphics" /> object.</param>
    /// <param name="bounds">The <see cref="Rectangle" />bounding area.</param>
    public abstract void DrawLightHoverButton(Graphics g, Rectangle bounds);

    /// <summary>
    /// Draws the hover left button.
    /// </summary>
    /// <param name="g">The <see cref="Graphics" /> object.</param>
    /// <param name="bounds">The <see cref="Rectangle" />bounding area.</param>
    public abstract void DrawHoverLeftButton(Graphics g, Rectangle bounds);

    /// <summary>
    /// Draws the pressed left button.
    /// </summary>
    /// <param name="g">The <see cref="Graphics" /> object.</param>
    /// <param name="bounds">The <see cref="Rectangle" />bounding area.</param>
    public abstract void DrawPressedLeftButton(Graphics g, Rectangle bounds);

    /// <summary>
    /// Draws the hover right button.
    /// </summary>
    /// <param name="g">The <see cref="Graphics" /> object.</param>
    /// <param name="bounds">The <see cref="Rectangle" />bounding area.</param>
    public abstract void DrawHoverRightButton(Graphics g, Rectangle bounds);

    /// <summary>
    /// Draws the pressed right button.
    /// </summary>
    /// <param name="g">The <see cref="Graphics" /> object.</param>
    /// <param name="bounds">The <see cref="Rectangle" />bounding area.</param>
    public abstract void DrawPressedRightButton(Graphics g, Rectangle bounds);

    /// <summary>
    /// Draws the hover top button.
    /// </summary>
    /// <param name="g">The <see cref="Graphics" /> object.</param>
    /// <param name="bounds">The <see cref="Rectangle" />bounding area.</param>
    public abstract void DrawHoverTopButton(Graphics g, Rectangle bounds);

    /// <summary>
    /// Draws the pressed top button.
    /// </summary>
    /// <param name="g">The <see cref="Graphics" /> object.</param>
    /// <param name="bounds">The <see cref="Rectangle" />bounding area.</param>
    public abstract void DrawPressedTopButton(Graphics g, Rectangle bounds);

    /// <summary>
    /// Draws the hover bottom button.
    /// </summary>
    /// <param name="g">The <see cref="Graphics" /> object.</param>
    /// <param name="bounds">The <see cref="Rectangle" />bounding area.</param>
    public abstract void DrawHoverBottomButton(Graphics g, Rectangle bounds);

    /// <summary>
    /// Draws the pressed bottom button.
    /// </summary>
    /// <param name="g">The <see cref="Graphics" /> object.</param>
    /// <param name="bounds">The <see cref="Rectangle" />bounding area.</param>
    public abstract void DrawPressedBottomButton(Graphics g, Rectangle bounds);

    /// <summary>
    /// Draws the hover menu item.
    /// </summary>
    /// <param name="g">The <see cref="Graphics" /> object.</param>
    /// <param name="bounds">The <see cref="Rectangle" />bounding area.</param>
    public virtual void DrawHoverMenuItem(Graphics g, Rectangle bounds)
    {
        // A menu item's hover look defaults to the ordinary button hover. A renderer that
        // overrides DrawHoverButton therefore changes menu item hover as well, unless it also
        // overrides this method.
        DrawHoverButton(g, bounds);
    }

    /// <summary>
    /// Draws the menu hover.
    /// </summary>
    /// <param name="g">The <see cref="Graphics" /> object.</param>
    /// <param name="bounds">The <see cref="Rectangle" />bounding area.</param>
    public abstract void DrawMenuHover(Graphics g, Rectangle bounds);

    /// <summary>
    /// Draws the selected menu item.
    /// </summary>
    /// <param name="g">The <see cref="Graphics" /> object.</param>
    /// <param name="bounds">The <see cref="Rectangle" />bounding area.</param>
    public virtual void DrawSelectedMenuItem(Graphics g, Rectangle bounds)
    {
        // A selected menu item is drawn as a checked button by default. Changes to
        // DrawCheckedButton carry over to selected menu items unless this method is overridden.
        DrawCheckedButton(g, bounds);
    }

    /// <summary>
    /// Draws the body background.
    /// </summary>
    /// <param name="g">The <see cref="Graphics" /> object.</param>
    /// <param name="bounds">The <see cref="Rectangle" />bounding area.</param>
    /// <param name="isFloating">
    /// if set to <see langword="true" /> the  <see cref="RibbonControl" /> is
    /// floating.
    /// </param>
    public abstract void DrawBodyBackground(Graphics g, RectangleF bounds, bool isFloating);

    /// <summary>
    /// Draws the ribbon header.
    /// </summary>
    /// <param name="g">The <see cref="Graphics" /> object.</param>
    /// <param name="headerBounds">The header <see cref="Rectangle" /> bounding area.</param>
    /// <param name="activeTabBounds">
    /// The active tab <see cref="Rectangle" />
    /// bounding area.
    /// </param>
    /// <param name="tabTextBounds">The tab text <see cref="Rectangle" /> bounding area.</param>
    /// <param name="activeTabMarkerBounds">
    /// The active tab marker <see cref="Rectangle" />
    /// bounding area.
    /// </param>
    public abstract void DrawRibbonHeader(Graphics g, Rectangle headerBounds, Rectangle activeTabBounds,
        Rectangle tabTextBounds, Rectangle activeTabMarkerBounds);

    /// <summary>
    /// Draws the hover tab header.
    /// </summary>
    /// <param name="g">The <see cref="Graphics" /> object.</param>
    /// <param name="bounds">The <see cref="Rectangle" />bounding area.</param>
    public abstract void DrawHoverTabHeader(Graphics g, Rectangle bounds);

    /// <summary>
    /// Draws the hover tab page header.
    /// </summary>
    /// <param name="g">The <see cref="Graphics" /> object.</param>
    /// <param name="bounds">The <see cref="Rectangle" />bounding area.</param>
    public abstract void DrawHoverTabPageHeader(Graphics g, Rectangle bounds);

    /// <summary>
    /// Draws the tab page header.
    /// </summary>
    /// <param name="g">The <see cref="Graphics" /> object.</param>
    /// <param name="bounds">The <see cref="Rectangle" />bounding area.</param>
    public abstract void DrawTabPageHeader(Graphics g, Rectangle bounds);

    /// <summary>
    /// Draws the tab header with open menu.
    /// </summary>
    /// <param name="g">The <see cref="Graphics" /> object.</param>
    /// <param name="bounds">The <see cref="Rectangle" />bounding area.</param>
    public abstract void DrawTabHeaderWithOpenMenu(Graphics g, Rectangle bounds);

    /// <summary>
    /// Draws the group background.
    /// </summary>
    /// <param name="g">The <see cref="Graphics" /> object.</param>
    /// <param name="bounds">The <see cref="Rectangle" />bounding area.</param>
    public abstract void DrawGroupBackground(Graphics g, Rectangle bounds);

    /// <summary>
    /// Draws the hover group background.
    /// </summary>
    /// <param name="g">The <see cref="Graphics" /> object.</param>
    /// <param name="bounds">The <see cref="Rectangle" />bounding area.</param>
    public abstract void DrawHoverGroupBackground(Graphics g, Rectangle bounds);

    /// <summary>
    /// Draws the dialog symbol.
    /// </summary>
    /// <param name="g">The <see cref="Graphics" /> object.</param>
    /// <param name="color">The <see cref="Color" /></param>
    /// <param name="bounds">The <see cref="Rectangle" />bounding area.</param>
    public abstract void DrawDialogSymbol(Graphics g, Color color, Rectangle bounds);

    /// <summary>
    /// Draws the group header.
    /// </summary>
    /// <param name="g">The <see cref="Graphics" /> object.</param>
    /// <param name="bounds">The <see cref="Rectangle" /> bounding area.</param>
    /// <param name="text">The text.</param>
    public abstract void DrawGroupHeader(Graphics g, Rectangle bounds, string text);

    /// <summary>
    /// Draws the hover item.
    /// </summary>
    /// <param name="g">The <see cref="Graphics" /> object.</param>
    /// <param name="bounds">The <see cref="Rectangle" />bounding area.</param>
    public abstract void DrawHoverItem(Graphics g, Rectangle bounds);

    /// <summary>
    /// Draws the gallery body.
    /// </summary>
    /// <param name="g">The <see cref="Graphics" /> object.</param>
    /// <param name="bounds">The <see cref="Rectangle" />bounding area.</param>
    public abstract void DrawGalleryBody(Graphics g, Rectangle bounds);

    /// <summary>
    /// Draws the checked button.
    /// </summary>
    /// <param name="g">The <see cref="Graphics" /> object.</param>
    /// <param name="bounds">The <see cref="Rectangle" />bounding area.</param>
    public abstract void DrawCheckedButton(Graphics g, Rectangle bounds);

    /// <summary>
    /// Draws the permanently not available marker
    /// </summary>
    /// <param name="g">The <see cref="Graphics" /> object.</param>
    /// <param name="bounds">The <see cref="Rectangle" />bounding area.</param>
    public abstract void DrawPermanentlyNotAvailable(Graphics g, Rectangle bounds);

    /// <summary>
    /// Draws the active item marker.
    /// </summary>
    /// <param name="g">The <see cref="Graphics" /> object.</param>
    /// <param name="bounds">The <see cref="Rectangle" />bounding area.</param>
    public abstract void DrawActiveItemMarker(Graphics g, Rectangle bounds);

    /// <summary>
    /// Clones this instance.
    /// </summary>
    /// <returns>The cloned renderer</returns>
    public abstract RibbonRenderer Clone();

    /// <summary>
    /// Scales this instance to the specific dpi.
    /// </summary>
    /// <param name="deviceDpi">The device dpi.</param>
    /// <param name="graphicsDpi">The graphics dpi.</param>
    public void Scale(int deviceDpi, int graphicsDpi)
    {
        // Only the object held in Style at the time of this call is scaled. If a different
        // RibbonStyle is assigned to Style afterwards, it is not scaled by this call.
        Style.Scale(deviceDpi, graphicsDpi);
        // This is the only place DeviceDpi is written. Until Scale runs, it keeps the default int
        // value of 0. It is set after Style.Scale, so if that call throws, DeviceDpi keeps its
        // previous value.
        DeviceDpi = deviceDpi;
    }

    /// <summary>
    /// Draws the selected side menu item.
    /// </summary>
    /// <param name="g">The <see cref="Graphics" /> object</param>
    /// <param name="bounds">The <see cref="Rectangle" />bounding area.</param>
    public abstract void DrawSelectedSideMenuItem(Graphics g, Rectangle bounds);

    /// <summary>
    /// Draws the hover side menu item.
    /// </summary>
    /// <param name="g">The <see cref="Graphics" /> object</param>
    /// <param name="bounds">The <see cref="Rectangle" />bounding area.</param>
    public abstract void DrawHoverSideMenuItem(Graphics g, Rectangle bounds);

    /// <summary>
    /// Center String Format
    /// </summary>
    public static readonly StringFormat CenterSf = new()
    {
        Alignment = StringAlignment.Center,
        LineAlignment = StringAlignment.Center
    };

    /// <summary>
    /// One line center string format.
    /// </summary>
    public static readonly StringFormat OneLineCenterSf = new()
    {
        Alignment = StringAlignment.Center,
        LineAlignment = StringAlignment.Center,
        FormatFlags = StringFormatFlags.NoWrap,
        Trimming = StringTrimming.EllipsisCharacter
    };
}
