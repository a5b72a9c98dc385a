/*
 * Paints the glossy look of a ribbon control with GDI+: every override fills a shape with a
 * vertical gradient or solid brush taken from the inherited Style and then strokes a border over
 * it. Hover and checked states use the gloss fill from DrawingUtils, while pressed states use a
 * plain fill plus two translucent dark strokes clipped to the shape, which read as an inner
 * shadow. Tab headers and the header underline are built as GraphicsPath outlines by GetTabPath
 * and GetTabsOutlinePath, whose bottom corners curve outward past the tab's sides. The base class
 * decides which method runs for which state and supplies the bounds.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;

namespace GarreTix.Ribbon.RibbonControl {
	/// <summary>
	/// Holds no fields of its own; every color and font comes from the inherited Style, so swapping
	/// Style restyles all states at once.
	/// </summary>
	public class ShinyRibbonRenderer : RibbonRenderer {
		/// <summary>
		/// Uses the gloss fill for hover, followed by a 1 px border of radius 2 drawn on top so the
		/// fill does not cover it.
		/// </summary>
		public override void DrawHoverHeaderButton(Graphics g, Rectangle bounds)
		{
			DrawingUtils.FillGlossRoundRectangle(g, new LinearGradientBrush(bounds, Style.HeaderHoverBackgroundColor1,
				Style.HeaderHoverBackgroundColor2, LinearGradientMode.Vertical), bounds, 2);
			DrawingUtils.DrawRoundRectangle(g, new Pen(Style.HeaderHoverBorderColor), bounds, 2);
		}
		public override void DrawPressedHeaderButton(Graphics g, Rectangle bounds)
		{
			// Saved so the temporary clip set below can be undone before the border is drawn;
			// later drawing on the same Graphics also relies on it being restored.
			Region oldClip = g.Clip;
			DrawingUtils.FillRoundRectangle(g, new LinearGradientBrush(bounds,
				Style.HeaderPressedBackgroundColor1, Style.HeaderPressedBackgroundColor2,
				LinearGradientMode.Vertical), bounds, 2);
			GraphicsPath gp = DrawingUtils.GetRoundRectPath(bounds, 2);
			// Limits the two offset shadow strokes to the inside of the rounded shape, so only the
			// edges that shift into the button stay visible as an inner shadow.
			g.SetClip(gp);
			// Both strokes are 2 px wide at alpha 40 of 255; offsets of 2 and 1 overlap near the
			// edge, so the shadow is darkest close to the border and fades inward.
			DrawingUtils.DrawRoundRectangle(g, new Pen(Color.FromArgb(40, Color.Black), 2f),
				DrawingUtils.OffsetRectangle(bounds, 2, 2), 2);
			DrawingUtils.DrawRoundRectangle(g, new Pen(Color.FromArgb(40, Color.Black), 2f),
				DrawingUtils.OffsetRectangle(bounds, 1, 1), 2);
			// Restored before the border, because a pen stroke straddles the path edge and its
			// outer half would otherwise be clipped away.
			g.Clip = oldClip;
			DrawingUtils.DrawRoundRectangle(g, new Pen(Style.HeaderPressedBorderColor), bounds, 2);
		}

		/// <summary>
		/// Hover and checked share one pattern, a gloss gradient plus a border, and differ only in
		/// the Style colors they read.
		/// </summary>
		public override void DrawHoverButton(Graphics g, Rectangle bounds)
		{
			DrawingUtils.FillGlossRoundRectangle(g,
				new LinearGradientBrush(bounds, Style.HoverBackgroundColor1, Style.HoverBackgroundColor2,
					LinearGradientMode.Vertical), bounds, 2);
			DrawingUtils.DrawRoundRectangle(g, new Pen(Style.HoverItemBorderColor), bounds, 2);
		}
		public override void DrawCheckedButton(Graphics g, Rectangle bounds)
		{
			DrawingUtils.FillGlossRoundRectangle(g,
				new LinearGradientBrush(bounds, Style.CheckedBackgroundColor1, Style.CheckedBackgroundColor2,
					LinearGradientMode.Vertical), bounds, 2);
			DrawingUtils.DrawRoundRectangle(g, new Pen(Style.CheckedBorderColor), bounds, 2);
		}
		public override void DrawPressedButton(Graphics g, Rectangle bounds)
		{
			// Same clip, shadow and restore sequence as DrawPressedHeaderButton, but with the item
			// pressed colors rather than the header ones.
			Region oldClip = g.Clip;
			DrawingUtils.FillRoundRectangle(g, new LinearGradientBrush(bounds,
				Style.PressedBackgroundColor1, Style.PressedBackgroundColor2,
				LinearGradientMode.Vertical), bounds, 2);
			GraphicsPath gp = DrawingUtils.GetRoundRectPath(bounds, 2);
			g.SetClip(gp);
			DrawingUtils.DrawRoundRectangle(g, new Pen(Color.FromArgb(40, Color.Black), 2f),
				DrawingUtils.OffsetRectangle(bounds, 2, 2), 2);
			DrawingUtils.DrawRoundRectangle(g, new Pen(Color.FromArgb(40, Color.Black), 2f),
				DrawingUtils.OffsetRectangle(bounds, 1, 1), 2);
			g.Clip = oldClip;
			DrawingUtils.DrawRoundRectangle(g, new Pen(Style.PressedBorderColor), bounds, 2);
		}
		/// <summary>
		/// A flatter hover variant: a solid fill with no gloss and no shadow.
		/// </summary>
		public override void DrawLightHoverButton(Graphics g, Rectangle bounds)
		{
			DrawingUtils.FillRoundRectangle(g, new SolidBrush(Style.LightHoverBackgroundColor), bounds, 2);
			DrawingUtils.DrawRoundRectangle(g, new Pen(Style.LightHoverBorderColor), bounds, 2);
		}

		/// <summary>
		/// Uses the four-value overloads of the rounded-rectangle helpers; the values (2, 0, 2, 0)
		/// are passed to both fill and border so the two outlines coincide.
		/// </summary>
		public override void DrawHoverLeftButton(Graphics g, Rectangle bounds)
		{
			DrawingUtils.FillGlossRoundRectangle(g,
				new LinearGradientBrush(bounds, Style.HoverBackgroundColor1, Style.HoverBackgroundColor2,
					LinearGradientMode.Vertical), bounds, 2, 0, 2, 0);
			DrawingUtils.DrawRoundRectangle(g, new Pen(Style.HoverItemBorderColor), bounds, 2, 0, 2, 0);
		}
		public override void DrawPressedLeftButton(Graphics g, Rectangle bounds)
		{
			// The fill, both shadow strokes and the border get the four values (2, 0, 2, 0), while
			// the clip path below is built with a single radius of 2.
			Region oldClip = g.Clip;
			DrawingUtils.FillRoundRectangle(g, new LinearGradientBrush(bounds,
				Style.PressedBackgroundColor1, Style.PressedBackgroundColor2,
				LinearGradientMode.Vertical), bounds, 2, 0, 2, 0);
			GraphicsPath gp = DrawingUtils.GetRoundRectPath(bounds, 2);
			g.SetClip(gp);
			DrawingUtils.DrawRoundRectangle(g, new Pen(Color.FromArgb(40, Color.Black), 2f),
				DrawingUtils.OffsetRectangle(bounds, 2, 2), 2, 0, 2, 0);
			DrawingUtils.DrawRoundRectangle(g, new Pen(Color.FromArgb(40, Color.Black), 2f),
				DrawingUtils.OffsetRectangle(bounds, 1, 1), 2, 0, 2, 0);
			g.Clip = oldClip;
			DrawingUtils.DrawRoundRectangle(g, new Pen(Style.PressedBorderColor), bounds, 2, 0, 2, 0);
		}
		/// <summary>
		/// Mirror of DrawHoverLeftButton with the values (0, 2, 0, 2).
		/// </summary>
		public override void DrawHoverRightButton(Graphics g, Rectangle bounds)
		{
			DrawingUtils.FillGlossRoundRectangle(g,
				new LinearGradientBrush(bounds, Style.HoverBackgroundColor1, Style.HoverBackgroundColor2,
					LinearGradientMode.Vertical), bounds, 0, 2, 0, 2);
			DrawingUtils.DrawRoundRectangle(g, new Pen(Style.HoverItemBorderColor), bounds, 0, 2, 0, 2);
		}
		/// <summary>
		/// Same pressed sequence as DrawPressedLeftButton, with (0, 2, 0, 2) passed to fill,
		/// shadows and border.
		/// </summary>
		public override void DrawPressedRightButton(Graphics g, Rectangle bounds)
		{
			Region oldClip = g.Clip;
			DrawingUtils.FillRoundRectangle(g, new LinearGradientBrush(bounds,
				Style.PressedBackgroundColor1, Style.PressedBackgroundColor2,
				LinearGradientMode.Vertical), bounds, 0, 2, 0, 2);
			GraphicsPath gp = DrawingUtils.GetRoundRectPath(bounds, 2);
			g.SetClip(gp);
			DrawingUtils.DrawRoundRectangle(g, new Pen(Color.FromArgb(40, Color.Black), 2f),
				DrawingUtils.OffsetRectangle(bounds, 2, 2), 0, 2, 0, 2);
			DrawingUtils.DrawRoundRectangle(g, new Pen(Color.FromArgb(40, Color.Black), 2f),
				DrawingUtils.OffsetRectangle(bounds, 1, 1), 0, 2, 0, 2);
			g.Clip = oldClip;
			DrawingUtils.DrawRoundRectangle(g, new Pen(Style.PressedBorderColor), bounds, 0, 2, 0, 2);
		}
		/// <summary>
		/// The values (2, 2, 0, 0) go to both the gloss fill and the border.
		/// </summary>
		public override void DrawHoverTopButton(Graphics g, Rectangle bounds)
		{
			DrawingUtils.FillGlossRoundRectangle(g,
				new LinearGradientBrush(bounds, Style.HoverBackgroundColor1, Style.HoverBackgroundColor2,
					LinearGradientMode.Vertical), bounds, 2, 2, 0, 0);
			DrawingUtils.DrawRoundRectangle(g, new Pen(Style.HoverItemBorderColor), bounds, 2, 2, 0, 0);
		}
		/// <summary>
		/// Pressed counterpart of DrawHoverTopButton; the clip path still uses a single radius of
		/// 2.
		/// </summary>
		public override void DrawPressedTopButton(Graphics g, Rectangle bounds)
		{
			Region oldClip = g.Clip;
			DrawingUtils.FillRoundRectangle(g, new LinearGradientBrush(bounds,
				Style.PressedBackgroundColor1, Style.PressedBackgroundColor2,
				LinearGradientMode.Vertical), bounds, 2, 2, 0, 0);
			GraphicsPath gp = DrawingUtils.GetRoundRectPath(bounds, 2);
			g.SetClip(gp);
			DrawingUtils.DrawRoundRectangle(g, new Pen(Color.FromArgb(40, Color.Black), 2f),
				DrawingUtils.OffsetRectangle(bounds, 2, 2), 2, 2, 0, 0);
			DrawingUtils.DrawRoundRectangle(g, new Pen(Color.FromArgb(40, Color.Black), 2f),
				DrawingUtils.OffsetRectangle(bounds, 1, 1), 2, 2, 0, 0);
			g.Clip = oldClip;
			DrawingUtils.DrawRoundRectangle(g, new Pen(Style.PressedBorderColor), bounds, 2, 2, 0, 0);
		}
		/// <summary>
		/// The values (0, 0, 2, 2) go to both the gloss fill and the border.
		/// </summary>
		public override void DrawHoverBottomButton(Graphics g, Rectangle bounds)
		{
			DrawingUtils.FillGlossRoundRectangle(g,
				new LinearGradientBrush(bounds, Style.HoverBackgroundColor1, Style.HoverBackgroundColor2,
					LinearGradientMode.Vertical), bounds, 0, 0, 2, 2);
			DrawingUtils.DrawRoundRectangle(g, new Pen(Style.HoverItemBorderColor), bounds, 0, 0, 2, 2);
		}
		/// <summary>
		/// Pressed counterpart of DrawHoverBottomButton, following the same order of fill, clip,
		/// shadows, restore, border.
		/// </summary>
		public override void DrawPressedBottomButton(Graphics g, Rectangle bounds)
		{
			Region oldClip = g.Clip;
			DrawingUtils.FillRoundRectangle(g, new LinearGradientBrush(bounds,
				Style.PressedBackgroundColor1, Style.PressedBackgroundColor2,
				LinearGradientMode.Vertical), bounds, 0, 0, 2, 2);
			GraphicsPath gp = DrawingUtils.GetRoundRectPath(bounds, 2);
			g.SetClip(gp);
			DrawingUtils.DrawRoundRectangle(g, new Pen(Color.FromArgb(40, Color.Black), 2f),
				DrawingUtils.OffsetRectangle(bounds, 2, 2), 0, 0, 2, 2);
			DrawingUtils.DrawRoundRectangle(g, new Pen(Color.FromArgb(40, Color.Black), 2f),
				DrawingUtils.OffsetRectangle(bounds, 1, 1), 0, 0, 2, 2);
			g.Clip = oldClip;
			DrawingUtils.DrawRoundRectangle(g, new Pen(Style.PressedBorderColor), bounds, 0, 0, 2, 2);
		}
		/// <summary>
		/// Menu entries get the same hover appearance as ordinary items.
		/// </summary>
		public override void DrawMenuHover(Graphics g, Rectangle bounds)
		{
			DrawingUtils.FillGlossRoundRectangle(g,
				new LinearGradientBrush(bounds, Style.HoverBackgroundColor1, Style.HoverBackgroundColor2,
					LinearGradientMode.Vertical), bounds, 2);
			DrawingUtils.DrawRoundRectangle(g, new Pen(Style.HoverItemBorderColor), bounds, 2);
		}

		/// <summary>
		/// Takes a RectangleF and draws straight edges rather than a rounded shape; isFloating does
		/// not change the result.
		/// </summary>
		public override void DrawBodyBackground(Graphics g, RectangleF bounds, bool isFloating)
		{
			g.FillRectangle(new LinearGradientBrush(bounds, Style.BackgroundColor1, Style.BackgroundColor2,
				LinearGradientMode.Vertical), bounds);
			// The line is drawn at Bottom - 1 because Bottom is one past the last row, so a line
			// at Bottom would fall just outside the area.
			g.DrawLine(new Pen(Style.BorderColor), bounds.X, bounds.Bottom - 1, bounds.Right,
				bounds.Bottom - 1);
		}
		public override void DrawRibbonHeader(Graphics g, Rectangle headerBounds, Rectangle activeTabBounds,
			Rectangle tabTextBounds, Rectangle activeTabMarkerBounds)
		{
			// LineJoin.Round smooths the corners where the 2 px outline segments meet; the using
			// block disposes the pen after either branch.
			using (Pen borderPen = new Pen(Style.BorderColor, 2f) { LineJoin = LineJoin.Round })
			{
				// With no active tab there is nothing to outline, so a straight line is drawn at y
				// = headerBounds.Height across the header width.
				if (activeTabBounds.IsEmpty)
				{
					g.DrawLine(borderPen, headerBounds.X, headerBounds.Height, headerBounds.Width,
						headerBounds.Height);
				}
				else
				{
					// A rounding width of 5 becomes 2 wherever the outline uses roundWidth/2,
					// since the division is on integers.
					GraphicsPath headerPath = GetTabsOutlinePath(headerBounds, activeTabBounds, 5);
					g.DrawPath(borderPen, headerPath);
				}
			}
		}

		/// <summary>
		/// Builds the border that runs along the header bottom, climbs around the active tab and
		/// continues to the header's right edge; the tab's bottom arcs lie outside the tab so its
		/// sides flare into the baseline.
		/// </summary>
		public GraphicsPath GetTabsOutlinePath(RectangleF headerBounds, RectangleF activeTabBounds, int roundWidth)
		{
			// The rectangles are struct copies, so shrinking them here does not affect the caller;
			// the header loses 1 px and the tab 2 px of height.
			headerBounds.Height--;
			activeTabBounds.Height -= 2;
			// Clamps the rounding to the tab's smaller side: a 40x26 tab becomes 40x24, and since
			// 24 is at least 5 it keeps 5; a 3x20 tab has width 3 below height 18, so it drops to
			// 3.
			if (activeTabBounds.Width < activeTabBounds.Height)
			{
				if (activeTabBounds.Width < roundWidth) roundWidth = (int) activeTabBounds.Width;
			}
			else if (activeTabBounds.Height < roundWidth) roundWidth = (int) activeTabBounds.Height;
			// A tab with zero width or height would clamp to 0; raising it to 1 keeps every arc
			// rectangle at a non-zero size.
			if (roundWidth == 0) roundWidth = 1;
			GraphicsPath path = new GraphicsPath();
			// The leading segment is added only if the tab starts more than half a rounding width
			// from x = 0; otherwise the path begins at the first arc.
			if (activeTabBounds.X - roundWidth/2 > 0) path.AddLine(headerBounds.X, headerBounds.Bottom, activeTabBounds.X - roundWidth/2, headerBounds.Bottom);
			// GraphicsPath joins each new segment to the end of the previous one with a straight
			// line, so arcs and lines form one continuous figure.
			path.AddArc(new RectangleF(activeTabBounds.Left - roundWidth, activeTabBounds.Bottom - roundWidth, roundWidth,
				roundWidth), 0, 90);
			path.AddLine(new PointF(activeTabBounds.Left, activeTabBounds.Bottom - roundWidth/2),
				new PointF(activeTabBounds.Left, activeTabBounds.Top + roundWidth/2));
			path.AddArc(new RectangleF(activeTabBounds.Left, activeTabBounds.Top, roundWidth, roundWidth), 180, 90);
			path.AddLine(new PointF(activeTabBounds.Left + roundWidth/2, activeTabBounds.Top),
				new PointF(activeTabBounds.Right - roundWidth/2, activeTabBounds.Top));
			path.AddArc(new RectangleF(activeTabBounds.Right - roundWidth, activeTabBounds.Top, roundWidth, roundWidth),
				270, 90);
			path.AddLine(new PointF(activeTabBounds.Right, activeTabBounds.Top + roundWidth/2),
				new PointF(activeTabBounds.Right, activeTabBounds.Bottom - roundWidth/2));
			path.AddArc(new RectangleF(activeTabBounds.Right, activeTabBounds.Bottom - roundWidth, roundWidth,
				roundWidth), 90, 90);
			// The trailing segment is skipped when the tab's right flare would reach the header's
			// right edge.
			if (activeTabBounds.Right + roundWidth/2 < headerBounds.Right)
				path.AddLine(activeTabBounds.Right + roundWidth/2, activeTabBounds.Bottom, headerBounds.Right,
					headerBounds.Bottom);
			return path;
		}

		/// <summary>
		/// The pen and brush are disposed by the using blocks; the path is filled first and then
		/// stroked so the 2 px border sits over the gradient.
		/// </summary>
		public override void DrawTabPageHeader(Graphics g, Rectangle bounds)
		{
			using (Pen borderPen = new Pen(Style.TabPageBorderColor, 2f))
			{
				using (LinearGradientBrush backBrush = new LinearGradientBrush(bounds, Style.TabPageBackgroundColor,
					Style.TabPageBackgroundColor2, LinearGradientMode.Vertical))
				{
					GraphicsPath tabPath = GetTabPath(bounds, 5);
					g.FillPath(backBrush, tabPath);
					g.DrawPath(borderPen, tabPath);
				}
			}
		}
		/// <summary>
		/// Same path and fill-then-stroke order as DrawTabPageHeader, with the hover tab page
		/// colors.
		/// </summary>
		public override void DrawHoverTabPageHeader(Graphics g, Rectangle bounds)
		{
			using (Pen borderPen = new Pen(Style.HoverTabPageBorderColor, 2f))
			{
				using (LinearGradientBrush backBrush = new LinearGradientBrush(bounds,
					Style.HoverTabPageBackgroundColor,
					Style.HoverTabPageBackgroundColor2, LinearGradientMode.Vertical))
				{
					GraphicsPath tabPath = GetTabPath(bounds, 5);
					g.FillPath(backBrush, tabPath);
					g.DrawPath(borderPen, tabPath);
				}
			}
		}
		/// <summary>
		/// Same drawing as DrawHoverTabPageHeader, but it reads the HoverTab colors rather than the
		/// HoverTabPage ones.
		/// </summary>
		public override void DrawHoverTabHeader(Graphics g, Rectangle bounds)
		{
			using (Pen borderPen = new Pen(Style.HoverTabBorderColor, 2f))
			{
				using (LinearGradientBrush backBrush = new LinearGradientBrush(bounds,
					Style.HoverTabBackgroundColor,
					Style.HoverTabBackgroundColor2, LinearGradientMode.Vertical))
				{
					GraphicsPath tabPath = GetTabPath(bounds, 5);
					g.FillPath(backBrush, tabPath);
					g.DrawPath(borderPen, tabPath);
				}
			}
		}
		/// <summary>
		/// Clamps roundWidth to the smaller side the same way GetTabsOutlinePath does, but without
		/// the raise to 1, so a side of 0 leaves a rounding width of 0.
		/// </summary>
		public GraphicsPath GetTabPath(RectangleF bounds, int roundWidth)
		{
			if (bounds.Width < bounds.Height)
			{
				if (bounds.Width < roundWidth) roundWidth = (int) bounds.Width;
			}
			else if (bounds.Height < roundWidth) roundWidth = (int) bounds.Height;
			GraphicsPath path = new GraphicsPath();
			// Starts with the bottom edge, drawn right to left and extended half a rounding width
			// past each side, so the figure starts and ends at the flared feet and FillPath
			// receives a single tab shape.
			path.AddLine(bounds.Right + roundWidth/2, bounds.Bottom, bounds.Left - roundWidth/2, bounds.Bottom);
			path.AddArc(new RectangleF(bounds.Left - roundWidth, bounds.Bottom - roundWidth, roundWidth,
				roundWidth), 0, 90);
			path.AddLine(new PointF(bounds.Left, bounds.Bottom - roundWidth/2),
				new PointF(bounds.Left, bounds.Top + roundWidth/2));
			path.AddArc(new RectangleF(bounds.Left, bounds.Top, roundWidth, roundWidth), 180, 90);
			path.AddLine(new PointF(bounds.Left + roundWidth/2, bounds.Top),
				new PointF(bounds.Right - roundWidth/2, bounds.Top));
			path.AddArc(new RectangleF(bounds.Right - roundWidth, bounds.Top, roundWidth, roundWidth), 270, 90);
			path.AddLine(new PointF(bounds.Right, bounds.Top + roundWidth/2),
				new PointF(bounds.Right, bounds.Bottom - roundWidth/2));
			// The last arc sits just outside the right side, mirroring the first one outside the
			// left side.
			path.AddArc(new RectangleF(bounds.Right, bounds.Bottom - roundWidth, roundWidth, roundWidth), 90, 90);
			return path;
		}

		/// <summary>
		/// Uses a 1 px border over a gradient fill with radius 2.
		/// </summary>
		public override void DrawGroupBackground(Graphics g, Rectangle bounds)
		{
			Brush fillBrush = new LinearGradientBrush(bounds, Style.GroupBackgroundColor1, Style.GroupBackgroundColor2,
				LinearGradientMode.Vertical);
			DrawingUtils.FillRoundRectangle(g, fillBrush, Rectangle.Round(bounds), 2);
			using (Pen borderPen = new Pen(Style.GroupBorderColor, 1f))
			{
				DrawingUtils.DrawRoundRectangle(g, borderPen, Rectangle.Round(bounds), 2);
			}
		}
		/// <summary>
		/// Differs from DrawGroupBackground only in the fill colors; the border keeps
		/// GroupBorderColor.
		/// </summary>
		public override void DrawHoverGroupBackground(Graphics g, Rectangle bounds)
		{
			Brush fillBrush = new LinearGradientBrush(bounds, Style.HoverGroupBackgroundColor1,
				Style.HoverGroupBackgroundColor2, LinearGradientMode.Vertical);
			DrawingUtils.FillRoundRectangle(g, fillBrush, Rectangle.Round(bounds), 2);
			using (Pen borderPen = new Pen(Style.GroupBorderColor, 1f))
			{
				DrawingUtils.DrawRoundRectangle(g, borderPen, Rectangle.Round(bounds), 2);
			}
		}
		/// <summary>
		/// Draws the symbol inside a rectangle shrunk by the helper with -8, so only that inner
		/// area is used.
		/// </summary>
		public override void DrawDialogSymbol(Graphics g, Color color, Rectangle bounds)
		{
			Rectangle r = DrawingUtils.InflateRectangle(bounds, -8);
			using (Pen p = new Pen(color))
			using (Brush b = new SolidBrush(color))
			{
				// The top and left edges form a corner bracket, and the diagonal and triangle
				// below form an arrow toward the bottom-right.
				g.DrawLine(p, r.X, r.Y, r.Right, r.Y);
				g.DrawLine(p, r.X, r.Y, r.X, r.Bottom);
				// The diagonal starts one third into r; with r 12 wide and 12 high it runs from
				// (X+4, Y+4) to the bottom-right corner.
				g.DrawLine(p, r.X + r.Width / 3, r.Y + r.Height / 3, r.Right, r.Bottom);
				// The triangle's right angle sits at the bottom-right corner where the diagonal
				// ends, which makes it the arrowhead.
				g.FillPolygon(b, new[]
				{
					new Point(r.X + r.Width/3, r.Bottom), 
					new Point(r.Right, r.Bottom), 
					new Point(r.Right, r.Y + r.Height/3) 
				});
			}
		}
		/// <summary>
		/// The text is drawn inside the same bounds as the fill, using the OneLineCenterSf format
		/// inherited from the base class.
		/// </summary>
		public override void DrawGroupHeader(Graphics g, Rectangle bounds, string text)
		{
			DrawingUtils.FillRoundRectangle(g, new LinearGradientBrush(bounds, Style.GroupHeaderBackgroundColor1,
				Style.GroupHeaderBackgroundColor2, LinearGradientMode.Vertical), bounds, 2);
			g.DrawString(text, Style.GroupFont, new SolidBrush(Style.GroupForeColor), bounds, OneLineCenterSf);
		}
		public override void DrawHoverItem(Graphics g, Rectangle bounds)
		{
			DrawingUtils.FillGlossRoundRectangle(g,
				new LinearGradientBrush(bounds, Style.HoverBackgroundColor1, Style.HoverBackgroundColor2,
					LinearGradientMode.Vertical), bounds, 2);
			DrawingUtils.DrawRoundRectangle(g, new Pen(Style.HoverItemBorderColor), bounds, 2);
		}
		/// <summary>
		/// Styled with fixed colors rather than Style values: white at alpha 60 and a black border
		/// at alpha 100.
		/// </summary>
		public override void DrawGalleryBody(Graphics g, Rectangle bounds)
		{
			DrawingUtils.FillRoundRectangle(g, new SolidBrush(Color.FromArgb(60, Color.White)), bounds, 2);
			DrawingUtils.DrawRoundRectangle(g, new Pen(Color.FromArgb(100, Color.Black), 1f), bounds, 2);
		}
		/// <summary>
		/// Only a hatch fill with no border; the hatch is translucent black, so whatever was
		/// painted earlier in these bounds stays visible through it.
		/// </summary>
		public override void DrawPermanentlyNotAvailable(Graphics g, Rectangle bounds)
		{
			DrawingUtils.FillRoundRectangle(g, new HatchBrush(HatchStyle.ForwardDiagonal, Color.FromArgb(60, Color.Black)), bounds, 2);
		}
		/// <summary>
		/// Uses the same header pressed colors and clipped inner shadow as DrawPressedHeaderButton,
		/// so a tab with its menu open looks pressed.
		/// </summary>
		public override void DrawTabHeaderWithOpenMenu(Graphics g, Rectangle bounds)
		{
			Region oldClip = g.Clip;
			DrawingUtils.FillRoundRectangle(g, new LinearGradientBrush(bounds,
				Style.HeaderPressedBackgroundColor1, Style.HeaderPressedBackgroundColor2,
				LinearGradientMode.Vertical), bounds, 2);
			GraphicsPath gp = DrawingUtils.GetRoundRectPath(bounds, 2);
			g.SetClip(gp);
			DrawingUtils.DrawRoundRectangle(g, new Pen(Color.FromArgb(40, Color.Black), 2f),
				DrawingUtils.OffsetRectangle(bounds, 2, 2), 2);
			DrawingUtils.DrawRoundRectangle(g, new Pen(Color.FromArgb(40, Color.Black), 2f),
				DrawingUtils.OffsetRectangle(bounds, 1, 1), 2);
			g.Clip = oldClip;
			DrawingUtils.DrawRoundRectangle(g, new Pen(Style.HeaderPressedBorderColor), bounds, 2);
		}

		/// <summary>
		/// This renderer draws no active item marker.
		/// </summary>
		public override void DrawActiveItemMarker(Graphics g, Rectangle bounds)
		{
		}

		/// <summary>
		/// The clone gets its own RibbonStyle instance built from this one's rather than sharing
		/// the same reference.
		/// </summary>
		public override RibbonRenderer Clone()
		{
			ShinyRibbonRenderer renderer = new ShinyRibbonRenderer();
			renderer.Style = new RibbonStyle(this.Style);
			return renderer;
		}

		/// <summary>
		/// Selected side menu items get no extra drawing in this renderer.
		/// </summary>
		public override void DrawSelectedSideMenuItem(Graphics g, Rectangle bounds)
		{
		}

		/// <summary>
		/// Hovered side menu items likewise get no extra drawing.
		/// </summary>
		public override void DrawHoverSideMenuItem(Graphics g, Rectangle bounds)
		{
		}
	}
}
