/*
 * Paints the ribbon's parts in a flat style: button states, tab headers, group backgrounds, menus,
 * the body background and small glyphs. Colours and corner radii come from the inherited Style.
 * Most shapes branch on a rounding value: zero draws plain rectangles through Graphics, and
 * anything else is passed to DrawingUtils as a corner radius. The pressed variants all follow the
 * same order: fill, clip to the shape, draw two translucent offset shadow strokes, restore the
 * clip, then draw the border on top. DrawRibbonHeader relies on GetTabsOutlinePath, and the two
 * hover tab methods rely on GetTabPath.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;
using GarreTix.Common.Gui.Rendering;

namespace GarreTix.Ribbon.RibbonControl
{
	/// <summary>
	/// Each override paints into the caller's Graphics at the given bounds and returns nothing.
	/// Most colours are read from Style; DrawActiveItemMarker reads ApplicationRenderer.BasicStyle
	/// instead, and DrawGalleryBody and DrawPermanentlyNotAvailable use fixed colours.
	/// </summary>
	public class FlatRibbonRenderer: RibbonRenderer
	{

        /// <summary>
        /// Hover look for a header button: a solid fill with a thin border. It is always square,
        /// because it never consults ButtonRounding.
        /// </summary>
        public override void DrawHoverHeaderButton(Graphics g, Rectangle bounds)
        {
            // The fill goes down before the border so the border stays visible on top of it.
            g.FillRectangle(new SolidBrush(Style.HeaderHoverBackgroundColor1), bounds);

            // The border width of 1 goes through ApplicationRenderer.Scale with the target
            // Graphics, so the line width follows the same scaling as the rest of the renderer's
            // strokes.
            g.DrawRectangle(
                new Pen(Style.HeaderHoverBorderColor, ApplicationRenderer.Scale(1, g)),
                bounds);
        }

        /// <summary>
        /// Same square fill-then-border shape as the hover header, using the pressed header
        /// colours.
        /// </summary>
        public override void DrawPressedHeaderButton(Graphics g, Rectangle bounds)
        {
            Region savedClip = g.Clip;

            g.FillRectangle(new SolidBrush(Style.HeaderPressedBackgroundColor1), bounds);

            g.DrawRectangle(
                new Pen(Style.HeaderPressedBorderColor, ApplicationRenderer.Scale(1, g)),
                bounds);
        }

        /// <summary>
        /// Hover look for a whole button, with a solid fill in HoverBackgroundColor1 and a border
        /// in HoverItemBorderColor.
        /// </summary>
        public override void DrawHoverButton(Graphics g, Rectangle bounds)
		{
			using (SolidBrush activ = new SolidBrush(Style.HoverBackgroundColor1))
			using (Pen balck = new Pen(Style.HoverItemBorderColor, ApplicationRenderer.Scale(1, g)))
			{
                // A ButtonRounding of zero selects plain rectangles. Any other value is given to
                // DrawingUtils as a single radius for the rounded outline.
                if (Style.ButtonRounding == 0)
                {
                    // Fill before border in both branches, so the border is never painted over.
                    g.FillRectangle(activ, bounds);
                    g.DrawRectangle(balck, bounds);
                }
                else
                {
                    DrawingUtils.FillRoundRectangle(g, activ, bounds, Style.ButtonRounding);
                    DrawingUtils.DrawRoundRectangle(g, balck, bounds, Style.ButtonRounding);
                }
            }
		}

		/// <summary>
		/// Pressed look: fill, an inner shadow, then the border. The shadow pen is black at alpha
		/// 40 of 255 with a scaled width of 2, so it darkens only lightly.
		/// </summary>
		public override void DrawPressedButton(Graphics g, Rectangle bounds)
		{
			using (SolidBrush activ = new SolidBrush(Style.PressedBackgroundColor1))
			using (Pen shadow = new Pen(Color.FromArgb(40, Color.Black), ApplicationRenderer.Scale(2,g)))
			using (Pen balck = new Pen(Style.PressedBorderColor, ApplicationRenderer.Scale(1, g)))
			{
                // Both branches keep the same step order; only the shape differs, square versus
                // rounded.
                if (Style.ButtonRounding == 0)
                {
                    Region savedClip = g.Clip;

                    // The fill must come first, because the shadow strokes are meant to lie over
                    // it.
                    g.FillRectangle(activ, bounds);
                    // The clip confines the two shadow strokes to the button. With a 2-unit pen
                    // centred on the offset outline, part of each stroke would otherwise land
                    // outside bounds.
                    g.SetClip(bounds);
                    // Two translucent strokes, offset by 2 and then by 1, overlap one another.
                    // Where both cover a pixel, the shadow comes out darker than where only one
                    // does.
                    g.DrawRectangle(shadow, DrawingUtils.OffsetRectangle(bounds, 2, 2));
                    g.DrawRectangle(shadow, DrawingUtils.OffsetRectangle(bounds, 1, 1));
                    // The clip is restored before the border is drawn. A clipped border would lose
                    // the half of its stroke that lies outside bounds.
                    g.Clip = savedClip;
                    g.DrawRectangle(balck, bounds);
                }
                else
                {
                    Region savedClip = g.Clip;

                    // The rounded branch fills with the same PressedBackgroundColor1, using a
                    // brush created inline.
                    DrawingUtils.FillRoundRectangle(g, new SolidBrush(Style.PressedBackgroundColor1), bounds, Style.ButtonRounding);

                    // Clipping to the rounded path, not the bounding rectangle, keeps the shadow
                    // inside the curved corners as well.
                    GraphicsPath roundPath = DrawingUtils.GetRoundRectPath(bounds, Style.ButtonRounding);
                    g.SetClip(roundPath);

                    DrawingUtils.DrawRoundRectangle(g, shadow, DrawingUtils.OffsetRectangle(bounds, 2, 2), Style.ButtonRounding);
                    DrawingUtils.DrawRoundRectangle(g, shadow, DrawingUtils.OffsetRectangle(bounds, 1, 1), Style.ButtonRounding);

                    // The clip is restored first, so the rounded border below is drawn in full,
                    // including the part of the stroke outside the path.
                    g.Clip = savedClip;
                    DrawingUtils.DrawRoundRectangle(g, new Pen(Style.PressedBorderColor, ApplicationRenderer.Scale(1, g)), bounds, Style.ButtonRounding);
                }

            }
		}

        /// <summary>
        /// Checked (toggled-on) look: a solid fill in CheckedBackgroundColor1 with a
        /// CheckedBorderColor border, either square or rounded.
        /// </summary>
        public override void DrawCheckedButton(Graphics g, Rectangle bounds)
        {
            using (SolidBrush pressed = new SolidBrush(Style.CheckedBackgroundColor1))
            using (Pen black = new Pen(Style.CheckedBorderColor, ApplicationRenderer.Scale(1, g)))
            {
                // Zero rounding means plain rectangles; otherwise the radius goes to DrawingUtils
                // for all corners.
                if (Style.ButtonRounding == 0)
                {
                    g.FillRectangle(pressed, bounds);
                    g.DrawRectangle(black, bounds);
                }
                else
                {
                    DrawingUtils.FillRoundRectangle(g, pressed, bounds, Style.ButtonRounding);
                    DrawingUtils.DrawRoundRectangle(g, black, bounds, Style.ButtonRounding);
                }
            }
        }

        /// <summary>
        /// A lighter hover variant built from the LightHover colours, with the same square or
        /// rounded choice as the other button states.
        /// </summary>
        public override void DrawLightHoverButton(Graphics g, Rectangle bounds)
        {
            using (SolidBrush lightHot = new SolidBrush(Style.LightHoverBackgroundColor))
            using (Pen hotBdr = new Pen(Style.LightHoverBorderColor, ApplicationRenderer.Scale(1, g)))
            {
                if (Style.ButtonRounding == 0)
                {
                    g.FillRectangle(lightHot, bounds);
                    g.DrawRectangle(hotBdr, bounds);
                }
                else
                {
                    DrawingUtils.FillRoundRectangle(g, lightHot, bounds, Style.ButtonRounding);
                    DrawingUtils.DrawRoundRectangle(g, hotBdr, bounds, Style.ButtonRounding);
                }
            }
        }

        /// <summary>
        /// Hover look for a left-hand button segment. It fills with a vertical gradient from
        /// HoverBackgroundColor1 at the top to HoverBackgroundColor2 at the bottom.
        /// </summary>
        public override void DrawHoverLeftButton(Graphics g, Rectangle bounds)
		{
			using (LinearGradientBrush activ = new LinearGradientBrush(bounds, Style.HoverBackgroundColor1, Style.HoverBackgroundColor2, LinearGradientMode.Vertical))
			using (Pen balck = new Pen(Style.HoverItemBorderColor, ApplicationRenderer.Scale(1, g)))
			{
                // With zero rounding, the segment is a plain rectangle, the same as the
                // non-segment hover.
                if (Style.ButtonRounding == 0)
                {
                    g.FillRectangle(activ, bounds);
                    g.DrawRectangle(balck, bounds);
                }
                else
                {
                    // The radius is passed in the first and third of the four corner slots and
                    // zero in the second and fourth. Only those two corners are rounded; the
                    // DrawRoundRectangle call below uses the same slots so the border matches the
                    // fill.
                    DrawingUtils.FillRoundRectangle(g, activ, bounds, Style.ButtonRounding, 0, Style.ButtonRounding, 0);
                    DrawingUtils.DrawRoundRectangle(g, balck, bounds, Style.ButtonRounding, 0, Style.ButtonRounding, 0);
                }
            }
		}

		/// <summary>
		/// Pressed look for the left-hand segment. It is the same fill, clip, shadow, restore,
		/// border sequence as DrawPressedButton, with a vertical gradient fill.
		/// </summary>
		public override void DrawPressedLeftButton(Graphics g, Rectangle bounds)
		{
			using (LinearGradientBrush pressed = new LinearGradientBrush(bounds, Style.PressedBackgroundColor1, Style.PressedBackgroundColor2, LinearGradientMode.Vertical))
			using (Pen shadow = new Pen(Color.FromArgb(40, Color.Black), ApplicationRenderer.Scale(2, g)))
			using (Pen black = new Pen(Style.PressedBorderColor, ApplicationRenderer.Scale(1, g)))
			{
                if (Style.ButtonRounding == 0)
                {
                    Region savedClip = g.Clip;

                    g.FillRectangle(pressed, bounds);
                    g.SetClip(bounds);
                    g.DrawRectangle(shadow, DrawingUtils.OffsetRectangle(bounds, 2, 2));
                    g.DrawRectangle(shadow, DrawingUtils.OffsetRectangle(bounds, 1, 1));
                    g.Clip = savedClip;
                    g.DrawRectangle(black, bounds);
                }
                else
                {
                    // Every shape call in this branch uses the same four corner values, so the
                    // fill, clip, shadows and border all share one outline.
                    Region savedClip = g.Clip;

                    DrawingUtils.FillRoundRectangle(g, pressed, bounds, Style.ButtonRounding, 0, Style.ButtonRounding, 0);

                    // The clip path uses the same partial rounding as the fill, so the shadow
                    // follows the segment's own corners.
                    GraphicsPath roundPath = DrawingUtils.GetRoundRectPath(bounds, Style.ButtonRounding, 0, Style.ButtonRounding, 0);
                    g.SetClip(roundPath);

                    DrawingUtils.DrawRoundRectangle(g, shadow, DrawingUtils.OffsetRectangle(bounds, 2, 2), Style.ButtonRounding, 0, Style.ButtonRounding, 0);
                    DrawingUtils.DrawRoundRectangle(g, shadow, DrawingUtils.OffsetRectangle(bounds, 1, 1), Style.ButtonRounding, 0, Style.ButtonRounding, 0);

                    g.Clip = savedClip;
                    DrawingUtils.DrawRoundRectangle(g, black, bounds, Style.ButtonRounding, 0, Style.ButtonRounding, 0);
                }
            }
		}

		/// <summary>
		/// Hover look for the right-hand segment. Unlike the left segment, it fills with a solid
		/// HoverBackgroundColor1 rather than a gradient.
		/// </summary>
		public override void DrawHoverRightButton(Graphics g, Rectangle bounds)
		{
			using (SolidBrush activ = new SolidBrush(Style.HoverBackgroundColor1))
			using (Pen balck = new Pen(Style.HoverItemBorderColor, ApplicationRenderer.Scale(1, g)))
			{
                if (Style.ButtonRounding == 0)
                {
                    g.FillRectangle(activ, bounds);
                    g.DrawRectangle(balck, bounds);
                }
                else
                {
                    // The corner slots mirror DrawHoverLeftButton: the radius goes in the second
                    // and fourth slots and zero in the first and third.
                    DrawingUtils.FillRoundRectangle(g, activ, bounds, 0, Style.ButtonRounding, 0, Style.ButtonRounding);
                    DrawingUtils.DrawRoundRectangle(g, balck, bounds, 0, Style.ButtonRounding, 0, Style.ButtonRounding);
                }
            }
		}

		/// <summary>
		/// Pressed look for the right-hand segment, with the same step order as the other pressed
		/// variants and corners mirroring the left segment.
		/// </summary>
		public override void DrawPressedRightButton(Graphics g, Rectangle bounds)
		{
			using (LinearGradientBrush pressed = new LinearGradientBrush(bounds, Style.PressedBackgroundColor1, Style.PressedBackgroundColor2, LinearGradientMode.Vertical))
			using (Pen shadow = new Pen(Color.FromArgb(40, Color.Black), ApplicationRenderer.Scale(2, g)))
			using (Pen black = new Pen(Style.PressedBorderColor, ApplicationRenderer.Scale(1, g)))
            {
                if (Style.ButtonRounding == 0)
                {
                    Region savedClip = g.Clip;

                    g.FillRectangle(pressed, bounds);
                    g.SetClip(bounds);
                    g.DrawRectangle(shadow, DrawingUtils.OffsetRectangle(bounds, 2, 2));
                    g.DrawRectangle(shadow, DrawingUtils.OffsetRectangle(bounds, 1, 1));
                    g.Clip = savedClip;
                    g.DrawRectangle(black, bounds);
                }
                else
                {
                    Region savedClip = g.Clip;

                    DrawingUtils.FillRoundRectangle(g, pressed, bounds, 0, Style.ButtonRounding, 0, Style.ButtonRounding);

                    // The clip path is built with the same corner values as the fill, so the
                    // shadow strokes stay inside this segment's outline.
                    GraphicsPath roundPath = DrawingUtils.GetRoundRectPath(bounds, 0, Style.ButtonRounding, 0, Style.ButtonRounding);
                    g.SetClip(roundPath);

                    DrawingUtils.DrawRoundRectangle(g, shadow, DrawingUtils.OffsetRectangle(bounds, 2, 2), 0, Style.ButtonRounding, 0, Style.ButtonRounding);
                    DrawingUtils.DrawRoundRectangle(g, shadow, DrawingUtils.OffsetRectangle(bounds, 1, 1), 0, Style.ButtonRounding, 0, Style.ButtonRounding);

                    g.Clip = savedClip;
                    DrawingUtils.DrawRoundRectangle(g, black, bounds, 0, Style.ButtonRounding, 0, Style.ButtonRounding);
                }
            }
		}

		/// <summary>
		/// Hover look for a top segment: a vertical gradient, rounded only in the first two corner
		/// slots.
		/// </summary>
		public override void DrawHoverTopButton(Graphics g, Rectangle bounds)
		{
			using (LinearGradientBrush activ = new LinearGradientBrush(bounds, Style.HoverBackgroundColor1, Style.HoverBackgroundColor2, LinearGradientMode.Vertical))
			using (Pen balck = new Pen(Style.HoverItemBorderColor, ApplicationRenderer.Scale(1, g)))
			{
                if (Style.ButtonRounding == 0)
                {
                    g.FillRectangle(activ, bounds);
                    g.DrawRectangle(balck, bounds);
                }
                else
                {
                    // The radius is given in the first two slots and zero in the last two.
                    DrawingUtils.FillRoundRectangle(g, activ, bounds, Style.ButtonRounding, Style.ButtonRounding, 0, 0);
                    DrawingUtils.DrawRoundRectangle(g, balck, bounds, Style.ButtonRounding, Style.ButtonRounding, 0, 0);
                }
            }
		}

		/// <summary>
		/// Pressed look for a top segment, with the same fill, clip, shadow, restore, border order
		/// as the other pressed variants.
		/// </summary>
		public override void DrawPressedTopButton(Graphics g, Rectangle bounds)
		{
			using (LinearGradientBrush pressed = new LinearGradientBrush(bounds, Style.PressedBackgroundColor1, Style.PressedBackgroundColor2, LinearGradientMode.Vertical))
			using (Pen black = new Pen(Style.PressedBorderColor, ApplicationRenderer.Scale(1, g)))
			using (Pen shadow = new Pen(Color.FromArgb(40, Color.Black), 2))
			{
                // In both branches the clip is saved before the fill and restored before the
                // border, the same as in the other pressed methods.
                if (Style.ButtonRounding == 0)
                {
                    Region savedClip = g.Clip;

                    g.FillRectangle(pressed, bounds);
                    g.SetClip(bounds);
                    g.DrawRectangle(shadow, DrawingUtils.OffsetRectangle(bounds, 2, 2));
                    g.DrawRectangle(shadow, DrawingUtils.OffsetRectangle(bounds, 1, 1));
                    g.Clip = savedClip;
                    g.DrawRectangle(black, bounds);
                }
                else
                {
                    Region savedClip = g.Clip;

                    DrawingUtils.FillRoundRectangle(g, pressed, bounds, Style.ButtonRounding, Style.ButtonRounding, 0, 0);

                    // The rounded clip uses the first-two-slot rounding, matching the fill and the
                    // border.
                    GraphicsPath roundPath = DrawingUtils.GetRoundRectPath(bounds, Style.ButtonRounding, Style.ButtonRounding, 0, 0);
                    g.SetClip(roundPath);

                    DrawingUtils.DrawRoundRectangle(g, shadow, DrawingUtils.OffsetRectangle(bounds, 2, 2), Style.ButtonRounding, Style.ButtonRounding, 0, 0);
                    DrawingUtils.DrawRoundRectangle(g, shadow, DrawingUtils.OffsetRectangle(bounds, 1, 1), Style.ButtonRounding, Style.ButtonRounding, 0, 0);

                    g.Clip = savedClip;
                    DrawingUtils.DrawRoundRectangle(g, black, bounds, Style.ButtonRounding, Style.ButtonRounding, 0, 0);
                }
            }
		}

		/// <summary>
		/// Hover look for a bottom segment, rounded only in the last two corner slots.
		/// </summary>
		public override void DrawHoverBottomButton(Graphics g, Rectangle bounds)
		{
			using (LinearGradientBrush activ = new LinearGradientBrush(bounds, Style.HoverBackgroundColor1, Style.HoverBackgroundColor2, LinearGradientMode.Vertical))
			using (Pen balck = new Pen(Style.HoverItemBorderColor, ApplicationRenderer.Scale(1, g)))
			{
                if (Style.ButtonRounding == 0)
                {
                    g.FillRectangle(activ, bounds);
                    g.DrawRectangle(balck, bounds);
                }
                else
                {
                    // Zero in the first two slots and the radius in the last two, the reverse of
                    // the top segment.
                    DrawingUtils.FillRoundRectangle(g, activ, bounds, 0, 0, Style.ButtonRounding, Style.ButtonRounding);
                    DrawingUtils.DrawRoundRectangle(g, balck, bounds, 0, 0, Style.ButtonRounding, Style.ButtonRounding);
                }
            }
		}

		/// <summary>
		/// Pressed look for a bottom segment, using the pressed gradient and the shared shadow
		/// sequence.
		/// </summary>
		public override void DrawPressedBottomButton(Graphics g, Rectangle bounds)
		{
			using (LinearGradientBrush pressed = new LinearGradientBrush(bounds, Style.PressedBackgroundColor1, Style.PressedBackgroundColor2, LinearGradientMode.Vertical))
			using (Pen black = new Pen(Style.PressedBorderColor, ApplicationRenderer.Scale(1, g)))
			using (Pen shadow = new Pen(Color.FromArgb(40, Color.Black), ApplicationRenderer.Scale(2, g)))
            {
                if (Style.ButtonRounding == 0)
                {
                    Region savedClip = g.Clip;

                    g.FillRectangle(pressed, bounds);
                    g.SetClip(bounds);
                    g.DrawRectangle(shadow, DrawingUtils.OffsetRectangle(bounds, 2, 2));
                    g.DrawRectangle(shadow, DrawingUtils.OffsetRectangle(bounds, 1, 1));
                    g.Clip = savedClip;
                    g.DrawRectangle(black, bounds);
                }
                else
                {
                    Region savedClip = g.Clip;

                    DrawingUtils.FillRoundRectangle(g, pressed, bounds, 0, 0, Style.ButtonRounding, Style.ButtonRounding);

                    // The clip path repeats the last-two-slot rounding so the shadow follows the
                    // bottom corners.
                    GraphicsPath roundPath = DrawingUtils.GetRoundRectPath(bounds, 0, 0, Style.ButtonRounding, Style.ButtonRounding);
                    g.SetClip(roundPath);

                    DrawingUtils.DrawRoundRectangle(g, shadow, DrawingUtils.OffsetRectangle(bounds, 2, 2), 0, 0, Style.ButtonRounding, Style.ButtonRounding);
                    DrawingUtils.DrawRoundRectangle(g, shadow, DrawingUtils.OffsetRectangle(bounds, 1, 1), 0, 0, Style.ButtonRounding, Style.ButtonRounding);

                    g.Clip = savedClip;
                    DrawingUtils.DrawRoundRectangle(g, black, bounds, 0, 0, Style.ButtonRounding, Style.ButtonRounding);
                }
            }
		}
        
        /// <summary>
        /// Hover highlight for a menu entry. It uses MenuItemRounding, not ButtonRounding, so menu
        /// items can be rounded differently from buttons.
        /// </summary>
        public override void DrawMenuHover(Graphics g, Rectangle bounds)
        {
            // An empty rectangle returns before any brush is built. LinearGradientBrush rejects a
            // rectangle with zero width or height.
            if (bounds.IsEmpty)
                return;

            using (LinearGradientBrush activ = new LinearGradientBrush(bounds, Style.HoverBackgroundColor1, Style.HoverBackgroundColor2, LinearGradientMode.Vertical))
            using (Pen border = new Pen(Style.HoverItemBorderColor, ApplicationRenderer.Scale(1, g)))
            {
                if (Style.MenuItemRounding == 0)
                {
                    g.FillRectangle(activ, bounds);
                    g.DrawRectangle(border, bounds);
                }
                else
                {
                    DrawingUtils.FillRoundRectangle(g, activ, bounds, Style.MenuItemRounding);
                    DrawingUtils.DrawRoundRectangle(g, border, bounds, Style.MenuItemRounding);
                }
            }
        }

		/// <summary>
		/// Fills the ribbon body with a vertical gradient from BackgroundColor1 to
		/// BackgroundColor2. When the body is docked rather than floating, it also draws a bottom
		/// border line.
		/// </summary>
		public override void DrawBodyBackground(Graphics g, RectangleF bounds, bool isFloating)
		{
			// The method returns when the area lies wholly left of or above the origin. For
			// example, Bottom = 1 gives Bottom - 1 = 0, so nothing is drawn.
			if (bounds.Right <= 0 || ((bounds.Bottom - 1) <= 0))
				return;
			
			LinearGradientBrush background = new LinearGradientBrush(bounds, Style.BackgroundColor1, Style.BackgroundColor2, LinearGradientMode.Vertical);

            g.FillRectangle(background, bounds);

			// The line sits at Bottom - 1, on the last row inside bounds, so it stays visible
			// instead of landing just past the body.
			if (!isFloating)
				// This line is responsible for drawing the line at the bottom of the body (represents the "border" of the menu)
				g.DrawLine(new Pen(Style.BorderColor, ApplicationRenderer.Scale(1, g)), bounds.X, bounds.Bottom - 1, bounds.Right, bounds.Bottom - 1);
		}

		/// <summary>
		/// Draws the line that separates the tab strip from the body. When a tab is active, the
		/// line is drawn as an outline around that tab, so the tab appears joined to the body.
		/// </summary>
		public override void DrawRibbonHeader(Graphics g, Rectangle headerBounds, Rectangle activeTabBounds, Rectangle tabTextBounds, Rectangle activeTabMarkerBounds)
        {
            // The pen has a scaled width of 2, and the using block below disposes it through the
            // alias borderPen.
            Pen headerBorder = new Pen(Style.BorderColor, ApplicationRenderer.Scale(2, g));

            // Smooth the miter joint so that we don't get the spike on the ribbon body highlight
            headerBorder.LineJoin = LineJoin.Round;
            
            using (Pen borderPen = headerBorder)
            {
                // Anti-alias the miter joint by switching to high quality to counter the sharp edge when using 
                // a miter line join and non-aliased alpha channel colors
                PixelOffsetMode oldPixelOffset = g.PixelOffsetMode;
                // The previous PixelOffsetMode is kept in oldPixelOffset and put back after
                // drawing, so later drawing on the same Graphics is unaffected.
                g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                
                // With no active tab, a single straight line is drawn at y = headerBounds.Height,
                // from headerBounds.X to headerBounds.Width.
                if (activeTabBounds.IsEmpty)
                {
                    g.DrawLine(borderPen, 
                        headerBounds.X, 
                        headerBounds.Height, 
                        headerBounds.Width, 
                        headerBounds.Height);
                }
				else
				{
	                // The active tab is filled with BackgroundColor1, the top colour of the body
	                // gradient, so the tab and the body read as one surface.
	                g.FillRectangle(new SolidBrush(Style.BackgroundColor1), activeTabBounds);
                    
					// The outline path is drawn after the fill so that the border sits on top of
					// the tab's fill.
					GraphicsPath borderPath = GetTabsOutlinePath(headerBounds, activeTabBounds);
						
                    g.DrawPath(borderPen, borderPath);
				}

                // Reset the pixel offset mode after the drawing is done
				g.PixelOffsetMode = oldPixelOffset;
            }
        }

		/// <summary>
		/// Builds an open outline that runs along the header's bottom, up and over the active tab,
		/// and back down. The tab's own bottom edge is left out, so the tab stays open toward the
		/// body.
		/// </summary>
		public GraphicsPath GetTabsOutlinePath(RectangleF headerBounds, RectangleF activeTabBounds)
        {
			// Both rectangles are structs passed by value, so shrinking them here does not change
			// the caller's values. Lowering the tab height by 1 moves its Bottom up one unit.
			headerBounds.Height--;
			activeTabBounds.Height -= 1;

			GraphicsPath outlinePath = new GraphicsPath();
			// The left run is added only when the tab starts right of x = 0. For example, with
			// header (0,0,500,30) and tab (40,5,60,25), Bottom becomes 29 and this adds (0,29) to
			// (40,29).
			if (activeTabBounds.X > 0) {
                outlinePath.AddLine(headerBounds.X,
					activeTabBounds.Bottom,
                    activeTabBounds.X,
                    activeTabBounds.Bottom);
			}
            // The next three segments run up the left side, across the top and down the right
            // side. In the same example these are (40,29)-(40,5), (40,5)-(100,5) and
            // (100,5)-(100,29).
            outlinePath.AddLine(new PointF(activeTabBounds.Left, activeTabBounds.Bottom),
                new PointF(activeTabBounds.Left, activeTabBounds.Top));
            outlinePath.AddLine(new PointF(activeTabBounds.Left, activeTabBounds.Top),
                new PointF(activeTabBounds.Right, activeTabBounds.Top));
            outlinePath.AddLine(new PointF(activeTabBounds.Right, activeTabBounds.Top),
                new PointF(activeTabBounds.Right, activeTabBounds.Bottom));
			// The right run to the header's edge is added only if the tab ends before it. In the
			// example this adds (100,29)-(500,29).
			if (activeTabBounds.Right < headerBounds.Right) {
                outlinePath.AddLine(activeTabBounds.Right,
					activeTabBounds.Bottom,
					headerBounds.Right,
					activeTabBounds.Bottom);
			}
			// The caller owns the returned path.
			return outlinePath;
		}

        /// <summary>
        /// Hover look for a ribbon tab: the tab shape filled with a vertical gradient of the hover
        /// tab colours.
        /// </summary>
        public override void DrawHoverTabHeader(Graphics g, Rectangle bounds)
        {
            using (Pen borderPen = new Pen(Style.HoverTabBorderColor, ApplicationRenderer.Scale(1, g)))
            using (LinearGradientBrush background = new LinearGradientBrush(bounds, Style.HoverTabBackgroundColor, Style.HoverTabBackgroundColor2, LinearGradientMode.Vertical))
            {
                // The path is shifted by half a unit, which places its edges on pixel centres
                // while the gradient keeps the integer bounds.
                RectangleF floatBounds = bounds;
                floatBounds.Offset(0.5f, 0.5f);
                
                // GetTabPath builds the outline, and FillPath closes the figure when filling it.
                GraphicsPath tabPath = GetTabPath(floatBounds);
                
                g.FillPath(background, tabPath);
            }
        }

        /// <summary>
        /// Hover look for a tab page header, the same as DrawHoverTabHeader but using the
        /// HoverTabPage colours.
        /// </summary>
        public override void DrawHoverTabPageHeader(Graphics g, Rectangle bounds)
        {
            using (Pen borderPen = new Pen(Style.HoverTabPageBorderColor, ApplicationRenderer.Scale(1, g)))
            using (LinearGradientBrush background = new LinearGradientBrush(bounds, Style.HoverTabPageBackgroundColor, Style.HoverTabPageBackgroundColor2, LinearGradientMode.Vertical))
            {
                RectangleF floatBounds = bounds;
                floatBounds.Offset(0.5f, 0.5f);

                GraphicsPath tabPath = GetTabPath(floatBounds);
                
                g.FillPath(background, tabPath);
            }
        }

        /// <summary>
        /// This override leaves the tab page header unpainted, so whatever was drawn underneath
        /// shows through.
        /// </summary>
        public override void DrawTabPageHeader(Graphics g, Rectangle bounds)
        {
        }

        /// <summary>
        /// Builds a tab-shaped path from four connected segments: along the bottom, up the left
        /// side, across the top, and down the right side. Two of the points sit one unit below
        /// Bottom.
        /// </summary>
        public GraphicsPath GetTabPath(RectangleF bounds)
        {
            GraphicsPath outlinePath = new GraphicsPath();
            // GraphicsPath.AddLine joins each segment to the end of the previous one, so the four
            // calls form one figure.
            outlinePath.AddLine(bounds.Right,
                bounds.Bottom,
                bounds.Left,
                bounds.Bottom + 1);
            outlinePath.AddLine(new PointF(bounds.Left, bounds.Bottom),
                new PointF(bounds.Left, bounds.Top));
            outlinePath.AddLine(new PointF(bounds.Left, bounds.Top),
                new PointF(bounds.Right, bounds.Top));
            outlinePath.AddLine(new PointF(bounds.Right, bounds.Top),
                new PointF(bounds.Right, bounds.Bottom + 1));
            return outlinePath;
        }

        /// <summary>
        /// Fills a ribbon group with a vertical gradient and draws a separator line on its right
        /// edge.
        /// </summary>
        public override void DrawGroupBackground(Graphics g, Rectangle bounds)
        {
            // Zero-size groups are skipped, because LinearGradientBrush cannot be built from a
            // rectangle with zero width or height.
            if (bounds.Width == 0 || bounds.Height == 0)
                return;
            Brush grad = new LinearGradientBrush(bounds, Style.GroupBackgroundColor1, Style.GroupBackgroundColor2, LinearGradientMode.Vertical);
            g.FillRectangle(grad, Rectangle.Round(bounds));
            // The separator is inset by 2 at both ends. For example, a group with Y = 10 and
            // Bottom = 90 gets a line from y = 12 to y = 88 at x = Right.
            using (Pen gbc = new Pen(Style.GroupBorderColor, ApplicationRenderer.Scale(1, g)))
                g.DrawLine(gbc, bounds.Right, bounds.Y + 2, bounds.Right, bounds.Bottom - 2);
        }

        /// <summary>
        /// Hover highlight for a group: a gradient fill only, with no separator. Like
        /// DrawGroupBackground, it guards against zero-size rectangles before building the brush.
        /// </summary>
        public override void DrawHoverGroupBackground(Graphics g, Rectangle bounds)
        {
            if (bounds.Width == 0 || bounds.Height == 0)
                return;
            using (LinearGradientBrush hovger = new LinearGradientBrush(bounds,
                Style.HoverGroupBackgroundColor1, Style.HoverGroupBackgroundColor2, LinearGradientMode.Vertical))
                g.FillRectangle(hovger, Rectangle.Round(bounds));
        }

        /// <summary>
        /// Draws the small corner glyph in the given colour: a top line, a left line, and a
        /// diagonal ending in a filled triangle at the bottom-right.
        /// </summary>
        public override void DrawDialogSymbol(Graphics g, Color color, Rectangle bounds)
        {
            // The glyph area is bounds passed through InflateRectangle with -8, and all
            // coordinates below refer to r.
            Rectangle r = DrawingUtils.InflateRectangle(bounds, -8);
            using (Pen pen = new Pen(color, ApplicationRenderer.Scale(1, g)))
            using (SolidBrush brush = new SolidBrush(color))
            {
                // These two lines form the top and left edges of r, meeting at its top-left
                // corner.
                g.DrawLine(pen, r.X, r.Y, r.Right, r.Y);
                g.DrawLine(pen, r.X, r.Y, r.X, r.Bottom);
                // The diagonal starts one third of the way into r, using integer division. For r =
                // (0,0,12,12) it runs from (4,4) to (12,12).
                g.DrawLine(pen, r.X + r.Width / 3, r.Y + r.Height / 3, r.Right, r.Bottom);
                // The filled triangle has vertices at the bottom-third, bottom-right and
                // right-third points. For r = (0,0,12,12) these are (4,12), (12,12) and (12,4),
                // which cap the diagonal as an arrowhead.
                g.FillPolygon(brush, new Point[]{new Point(r.X + r.Width / 3, r.Bottom), new Point(r.Right, r.Bottom), new Point(r.Right, r.Y + r.Height / 3)});
            }
        }

        /// <summary>
        /// Draws a group header as a gradient-filled rounded rectangle with a fixed radius of 2,
        /// then draws its text on top.
        /// </summary>
        public override void DrawGroupHeader(Graphics g, Rectangle bounds, string text)
        {
            DrawingUtils.FillRoundRectangle(g, new LinearGradientBrush(bounds, Style.GroupHeaderBackgroundColor1, Style.GroupHeaderBackgroundColor2, LinearGradientMode.Vertical), bounds, 2);
            // The text is laid out in the same bounds using the inherited OneLineCenterSf format,
            // in GroupFont and GroupForeColor.
            g.DrawString(text, Style.GroupFont, new SolidBrush(Style.GroupForeColor), bounds, OneLineCenterSf);
        }

        /// <summary>
        /// Hover look for a generic item: the same shape rules as DrawHoverButton, but with the
        /// vertical hover gradient instead of a solid fill.
        /// </summary>
        public override void DrawHoverItem(Graphics g, Rectangle bounds)
        {
			using (LinearGradientBrush activ = new LinearGradientBrush(bounds, Style.HoverBackgroundColor1, Style.HoverBackgroundColor2, LinearGradientMode.Vertical))
			using (Pen balck = new Pen(Style.HoverItemBorderColor, ApplicationRenderer.Scale(1, g)))
			{
                if (Style.ButtonRounding == 0)
                {
                    g.FillRectangle(activ, bounds);
                    g.DrawRectangle(balck, bounds);
                }
                else
                {
                    DrawingUtils.FillRoundRectangle(g, activ, bounds, Style.ButtonRounding);
                    DrawingUtils.DrawRoundRectangle(g, balck, bounds, Style.ButtonRounding);
                }
            }
        }

        /// <summary>
        /// Gallery body: a translucent white fill (alpha 60) and a translucent black border (alpha
        /// 80). Neither colour comes from Style; only the rounding does.
        /// </summary>
        public override void DrawGalleryBody(Graphics g, Rectangle bounds)
        {
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(60, Color.White)))
            using (Pen black = new Pen(Color.FromArgb(80, Color.Black), ApplicationRenderer.Scale(1, g)))
            {
                if (Style.ButtonRounding == 0)
                {
                    g.FillRectangle(brush, bounds);
                    g.DrawRectangle(black, bounds);
                }
                else
                {
                    DrawingUtils.FillRoundRectangle(g, brush, bounds, Style.ButtonRounding);
                    DrawingUtils.DrawRoundRectangle(g, black, bounds, Style.ButtonRounding);
                }
            }
        }

        /// <summary>
        /// Covers the area with a diagonal hatch of translucent black on a transparent background,
        /// so the content beneath stays visible through the stripes.
        /// </summary>
        public override void DrawPermanentlyNotAvailable(Graphics g, Rectangle bounds)
        {
            Brush brush = new HatchBrush(HatchStyle.DarkDownwardDiagonal, Color.FromArgb(60, Color.Black), Color.Transparent);
            g.FillRectangle(brush, bounds);
        }

        /// <summary>
        /// A tab header whose menu is open is drawn with the checked colours, as a square fill plus
        /// border regardless of ButtonRounding.
        /// </summary>
        public override void DrawTabHeaderWithOpenMenu(Graphics g, Rectangle bounds)
        {
            Region savedClip = g.Clip;

            g.FillRectangle(new SolidBrush(Style.CheckedBackgroundColor1), bounds);

            g.DrawRectangle(
                new Pen(Style.CheckedBorderColor, ApplicationRenderer.Scale(1, g)),
                bounds);
        }

        /// <summary>
        /// The marker colour comes from ApplicationRenderer.BasicStyle, not from this renderer's
        /// Style, so it does not change with the ribbon style.
        /// </summary>
        public override void DrawActiveItemMarker(Graphics g, Rectangle bounds)
        {
            g.FillRectangle(new SolidBrush(ApplicationRenderer.BasicStyle.ActiveItemMarkerColor), bounds);
        }

        /// <summary>
        /// Creates a copy of the style-specific renderer.
        /// </summary>
        public override RibbonRenderer Clone()
        {
			// The new renderer gets a RibbonStyle constructed from the current Style, rather than
			// sharing the same Style instance.
			return new FlatRibbonRenderer() { Style = new RibbonStyle(this.Style) };
		}
		
		/// <summary>
		/// Selected side-menu item: a fill only, with no border, rounded when ButtonRounding is
		/// non-zero.
		/// </summary>
		public override void DrawSelectedSideMenuItem(Graphics g, Rectangle bounds)
        {
            using (SolidBrush brush = new SolidBrush(Style.ActiveSideMenuBackgroundColor))
            {
                if (Style.ButtonRounding == 0)
                {
                    g.FillRectangle(brush, bounds);
                }
                else
                {
                    DrawingUtils.FillRoundRectangle(g, brush, bounds, Style.ButtonRounding);
                }
            }
        }
		
		/// <summary>
		/// Hover side-menu item: the same fill-only shape as the selected item, in
		/// HoverSideMenuBackgroundColor.
		/// </summary>
		public override void DrawHoverSideMenuItem(Graphics g, Rectangle bounds)
        {
            using (SolidBrush brush = new SolidBrush(Style.HoverSideMenuBackgroundColor))
            {
                if (Style.ButtonRounding == 0)
                {
                    g.FillRectangle(brush, bounds);
                }
                else
                {
                    DrawingUtils.FillRoundRectangle(g, brush, bounds, Style.ButtonRounding);
                }
            }
        }

    }
}
