/*
 * Paints the ribbon's visual states (hover, pressed, checked, light hover) for buttons,
 * split-button parts, tabs, groups, menus and gallery bodies on a Graphics supplied by the caller.
 * Colors and corner radii come from the inherited Style, and pen widths from
 * ApplicationRenderer.ScaleD with DeviceDpi. Most button painters share one pattern: a rounding of
 * zero uses plain FillRectangle and DrawRectangle, and any other value uses the DrawingUtils
 * rounded-rectangle helpers with the same bounds and radius. Pressed painters add an inner shadow
 * under a temporary clip, which is saved from g.Clip and put back before the outer border is
 * drawn. Two public builders return open GraphicsPath outlines for a tab.
 */
using GarreTix.Common.Drawing;
using GarreTix.Common.Gui.Rendering;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace GarreTix.Ribbon.RibbonControl
{
	/// <summary>
	/// Ribbon renderer whose overrides draw only on the Graphics passed in and assign no renderer
	/// fields; where they change clip or pixel offset mode on that Graphics, they put the earlier
	/// value back.
	/// </summary>
	public class RoundedRibbonRenderer : RibbonRenderer
	{
		/// <summary>
		/// Square hover fill and border for header buttons; unlike the other button painters it
		/// does not look at ButtonRounding, so header buttons stay square whatever radius the style
		/// sets.
		/// </summary>
		public override void DrawHoverHeaderButton(Graphics g, Rectangle bounds)
		{
			g.FillRectangle(new SolidBrush(Style.HeaderHoverBackgroundColor1), bounds);
			g.DrawRectangle(new Pen(Style.HeaderHoverBorderColor, ApplicationRenderer.ScaleD(1, DeviceDpi)), bounds);
		}

		/// <summary>
		/// Pressed header buttons get a square fill in the pressed background color and a one-unit
		/// border in the pressed border color, with no rounding and no inner shadow.
		/// </summary>
		public override void DrawPressedHeaderButton(Graphics g, Rectangle bounds)
		{
			var region = g.Clip;
			g.FillRectangle(new SolidBrush(Style.HeaderPressedBackgroundColor1), bounds);
			g.DrawRectangle(new Pen(Style.HeaderPressedBorderColor, ApplicationRenderer.ScaleD(1, DeviceDpi)), bounds);
		}

		public override void DrawHoverButton(Graphics g, Rectangle bounds)
		{
			// Both GDI objects sit in using blocks, so they are disposed when the method returns,
			// whichever branch runs.
			using (var hoverBrush = new SolidBrush(Style.HoverBackgroundColor1))
			using (var borderPen = new Pen(Style.HoverItemBorderColor, ApplicationRenderer.ScaleD(1, DeviceDpi)))
			{
				// A radius of exactly zero selects the plain GDI+ rectangle calls; every other
				// value, negative included, goes to the rounded helpers with that radius.
				if (Style.ButtonRounding == 0)
				{
					g.FillRectangle(hoverBrush, bounds);
					g.DrawRectangle(borderPen, bounds);
				}
				else
				{
					DrawingUtils.FillRoundRectangle(g, hoverBrush, bounds, Style.ButtonRounding);
					DrawingUtils.DrawRoundRectangle(g, borderPen, bounds, Style.ButtonRounding);
				}
			}
		}

		/// <summary>
		/// Pressed state, drawn as background fill, then inner shadow, then border. The shadow pen
		/// is black at alpha 40 of 255, twice the scaled unit width, and strokes two rectangles
		/// from DrawingUtils.OffsetRectangle with 2 and 1. Any parts where the two translucent
		/// strokes overlap build up a darker band.
		/// </summary>
		public override void DrawPressedButton(Graphics g, Rectangle bounds)
		{
			using (var buttonPenBg = new SolidBrush(Style.PressedBackgroundColor1))
			using (var buttonPenBorder = new Pen(Color.FromArgb(40, Color.Black), ApplicationRenderer.ScaleD(2, DeviceDpi)))
			using (var buttonPenBorder1 = new Pen(Style.PressedBorderColor, ApplicationRenderer.ScaleD(1, DeviceDpi)))
			{
				if (Style.ButtonRounding == 0)
				{
					// Saving g.Clip first lets the method narrow clipping to the button for the
					// shadow strokes and then hand the caller back its own clip.
					var region = g.Clip;
					g.FillRectangle(buttonPenBg, bounds);
					// Clipping to bounds keeps the wide shadow strokes from spilling outside the
					// button onto neighbouring items.
					g.SetClip(bounds);
					g.DrawRectangle(buttonPenBorder, DrawingUtils.OffsetRectangle(bounds, 2, 2));
					g.DrawRectangle(buttonPenBorder, DrawingUtils.OffsetRectangle(bounds, 1, 1));
					// The clip has to be restored before the border is drawn, so the one-unit
					// outline is not trimmed by the button clip. Restoring also matters because
					// the Graphics belongs to the caller, and later painting would otherwise stay
					// confined to this button.
					g.Clip = region;
					g.DrawRectangle(buttonPenBorder1, bounds);
				}
				else
				{
					var region = g.Clip;
					DrawingUtils.FillRoundRectangle(g, new SolidBrush(Style.PressedBackgroundColor1), bounds, Style.ButtonRounding);
					var roundRectPath = DrawingUtils.GetRoundRectPath(bounds, Style.ButtonRounding);
					// In the rounded branch the clip is the rounded outline from GetRoundRectPath,
					// so the shadow strokes are also trimmed at the curved corners.
					g.SetClip(roundRectPath);
					DrawingUtils.DrawRoundRectangle(g, buttonPenBorder, DrawingUtils.OffsetRectangle(bounds, 2, 2), Style.ButtonRounding);
					DrawingUtils.DrawRoundRectangle(g, buttonPenBorder, DrawingUtils.OffsetRectangle(bounds, 1, 1), Style.ButtonRounding);
					g.Clip = region;
					DrawingUtils.DrawRoundRectangle(g, new Pen(Style.PressedBorderColor, ApplicationRenderer.ScaleD(1, DeviceDpi)), bounds, Style.ButtonRounding);
				}
			}
		}

		/// <summary>
		/// Checked state: the same shape choice as hover, in the checked colors and with no shadow.
		/// </summary>
		public override void DrawCheckedButton(Graphics g, Rectangle bounds)
		{
			using (var checkedBrushBg = new SolidBrush(Style.CheckedBackgroundColor1))
			using (var buttonPenBorder = new Pen(Style.CheckedBorderColor, ApplicationRenderer.ScaleD(1, DeviceDpi)))
			{
				if (Style.ButtonRounding == 0)
				{
					g.FillRectangle(checkedBrushBg, bounds);
					g.DrawRectangle(buttonPenBorder, bounds);
				}
				else
				{
					DrawingUtils.FillRoundRectangle(g, checkedBrushBg, bounds, Style.ButtonRounding);
					DrawingUtils.DrawRoundRectangle(g, buttonPenBorder, bounds, Style.ButtonRounding);
				}
			}
		}

		/// <summary>
		/// Light hover variant, shaped like DrawHoverButton but using the light hover colors.
		/// </summary>
		public override void DrawLightHoverButton(Graphics g, Rectangle bounds)
		{
			using (var hoverBrush = new SolidBrush(Style.LightHoverBackgroundColor))
			using (var borderPen = new Pen(Style.LightHoverBorderColor, ApplicationRenderer.ScaleD(1, DeviceDpi)))
			{
				if (Style.ButtonRounding == 0)
				{
					g.FillRectangle(hoverBrush, bounds);
					g.DrawRectangle(borderPen, bounds);
				}
				else
				{
					DrawingUtils.FillRoundRectangle(g, hoverBrush, bounds, Style.ButtonRounding);
					DrawingUtils.DrawRoundRectangle(g, borderPen, bounds, Style.ButtonRounding);
				}
			}
		}

		/// <summary>
		/// Hover for the left part of a split button, filled with a vertical gradient between the
		/// two hover background colors. The rounded branch passes the radius pattern (r, 0, r, 0);
		/// the right part passes (0, r, 0, r), so each of the four positions receives the radius in
		/// exactly one of the two parts.
		/// </summary>
		public override void DrawHoverLeftButton(Graphics g, Rectangle bounds)
		{
			using (var bgBrush = new LinearGradientBrush(bounds, Style.HoverBackgroundColor1, Style.HoverBackgroundColor2, LinearGradientMode.Vertical))
			using (var borderPen = new Pen(Style.HoverItemBorderColor, ApplicationRenderer.ScaleD(1, DeviceDpi)))
			{
				if (Style.ButtonRounding == 0)
				{
					g.FillRectangle(bgBrush, bounds);
					g.DrawRectangle(borderPen, bounds);
				}
				else
				{
					DrawingUtils.FillRoundRectangle(g, bgBrush, bounds, Style.ButtonRounding, 0, Style.ButtonRounding, 0);
					DrawingUtils.DrawRoundRectangle(g, borderPen, bounds, Style.ButtonRounding, 0, Style.ButtonRounding, 0);
				}
			}
		}

		/// <summary>
		/// Pressed left part: the same fill, clipped double shadow and outer border sequence as
		/// DrawPressedButton, but with a vertical gradient fill. The (r, 0, r, 0) pattern is
		/// applied alike to the fill, the clip path, the shadow and the border, so all of them
		/// follow one outline.
		/// </summary>
		public override void DrawPressedLeftButton(Graphics g, Rectangle bounds)
		{
			using (var buttonBrushBg = new LinearGradientBrush(bounds, Style.PressedBackgroundColor1, Style.PressedBackgroundColor2, LinearGradientMode.Vertical))
			using (var buttonPenBorder = new Pen(Color.FromArgb(40, Color.Black), ApplicationRenderer.ScaleD(2, DeviceDpi)))
			using (var buttonPenBorder1 = new Pen(Style.PressedBorderColor, ApplicationRenderer.ScaleD(1, DeviceDpi)))
			{
				if (Style.ButtonRounding == 0)
				{
					var region = g.Clip;
					g.FillRectangle(buttonBrushBg, bounds);
					g.SetClip(bounds);
					g.DrawRectangle(buttonPenBorder, DrawingUtils.OffsetRectangle(bounds, 2, 2));
					g.DrawRectangle(buttonPenBorder, DrawingUtils.OffsetRectangle(bounds, 1, 1));
					g.Clip = region;
					g.DrawRectangle(buttonPenBorder1, bounds);
				}
				else
				{
					var region = g.Clip;
					DrawingUtils.FillRoundRectangle(g, buttonBrushBg, bounds, Style.ButtonRounding, 0, Style.ButtonRounding, 0);
					var roundRectPath = DrawingUtils.GetRoundRectPath(bounds, Style.ButtonRounding, 0, Style.ButtonRounding, 0);
					// The clip path has to use the same radius pattern as the fill, or the shadow
					// strokes could show outside the filled shape.
					g.SetClip(roundRectPath);
					DrawingUtils.DrawRoundRectangle(g, buttonPenBorder, DrawingUtils.OffsetRectangle(bounds, 2, 2), Style.ButtonRounding, 0, Style.ButtonRounding, 0);
					DrawingUtils.DrawRoundRectangle(g, buttonPenBorder, DrawingUtils.OffsetRectangle(bounds, 1, 1), Style.ButtonRounding, 0, Style.ButtonRounding, 0);
					g.Clip = region;
					DrawingUtils.DrawRoundRectangle(g, buttonPenBorder1, bounds, Style.ButtonRounding, 0, Style.ButtonRounding, 0);
				}
			}
		}

		/// <summary>
		/// Hover for the right part; it fills with the solid first hover color, not the gradient
		/// that the left, top and bottom hover parts use.
		/// </summary>
		public override void DrawHoverRightButton(Graphics g, Rectangle bounds)
		{
			using (var bgBrush = new SolidBrush(Style.HoverBackgroundColor1))
			using (var borderPen = new Pen(Style.HoverItemBorderColor, ApplicationRenderer.ScaleD(1, DeviceDpi)))
			{
				if (Style.ButtonRounding == 0)
				{
					g.FillRectangle(bgBrush, bounds);
					g.DrawRectangle(borderPen, bounds);
				}
				else
				{
					DrawingUtils.FillRoundRectangle(g, bgBrush, bounds, 0, Style.ButtonRounding, 0, Style.ButtonRounding);
					DrawingUtils.DrawRoundRectangle(g, borderPen, bounds, 0, Style.ButtonRounding, 0, Style.ButtonRounding);
				}
			}
		}

		/// <summary>
		/// Pressed right part, mirroring DrawPressedLeftButton with the (0, r, 0, r) pattern in
		/// every call.
		/// </summary>
		public override void DrawPressedRightButton(Graphics g, Rectangle bounds)
		{
			using (var buttonBrushBg = new LinearGradientBrush(bounds, Style.PressedBackgroundColor1, Style.PressedBackgroundColor2, LinearGradientMode.Vertical))
			using (var buttonPenBorder = new Pen(Color.FromArgb(40, Color.Black), ApplicationRenderer.ScaleD(2, DeviceDpi)))
			using (var buttonPenBorder1 = new Pen(Style.PressedBorderColor, ApplicationRenderer.ScaleD(1, DeviceDpi)))
			{
				if (Style.ButtonRounding == 0)
				{
					var region = g.Clip;
					g.FillRectangle(buttonBrushBg, bounds);
					g.SetClip(bounds);
					g.DrawRectangle(buttonPenBorder, DrawingUtils.OffsetRectangle(bounds, 2, 2));
					g.DrawRectangle(buttonPenBorder, DrawingUtils.OffsetRectangle(bounds, 1, 1));
					g.Clip = region;
					g.DrawRectangle(buttonPenBorder1, bounds);
				}
				else
				{
					var region = g.Clip;
					DrawingUtils.FillRoundRectangle(g, buttonBrushBg, bounds, 0, Style.ButtonRounding, 0, Style.ButtonRounding);
					var roundRectPath = DrawingUtils.GetRoundRectPath(bounds, 0, Style.ButtonRounding, 0, Style.ButtonRounding);
					g.SetClip(roundRectPath);
					DrawingUtils.DrawRoundRectangle(g, buttonPenBorder, DrawingUtils.OffsetRectangle(bounds, 2, 2), 0, Style.ButtonRounding, 0, Style.ButtonRounding);
					DrawingUtils.DrawRoundRectangle(g, buttonPenBorder, DrawingUtils.OffsetRectangle(bounds, 1, 1), 0, Style.ButtonRounding, 0, Style.ButtonRounding);
					g.Clip = region;
					DrawingUtils.DrawRoundRectangle(g, buttonPenBorder1, bounds, 0, Style.ButtonRounding, 0, Style.ButtonRounding);
				}
			}
		}

		/// <summary>
		/// Hover for the top part of a vertically split button, using radius pattern (r, r, 0, 0);
		/// DrawHoverBottomButton uses the complement (0, 0, r, r).
		/// </summary>
		public override void DrawHoverTopButton(Graphics g, Rectangle bounds)
		{
			using (var bgBrush = new LinearGradientBrush(bounds, Style.HoverBackgroundColor1, Style.HoverBackgroundColor2, LinearGradientMode.Vertical))
			using (var borderPen = new Pen(Style.HoverItemBorderColor, ApplicationRenderer.ScaleD(1, DeviceDpi)))
			{
				if (Style.ButtonRounding == 0)
				{
					g.FillRectangle(bgBrush, bounds);
					g.DrawRectangle(borderPen, bounds);
				}
				else
				{
					DrawingUtils.FillRoundRectangle(g, bgBrush, bounds, Style.ButtonRounding, Style.ButtonRounding, 0, 0);
					DrawingUtils.DrawRoundRectangle(g, borderPen, bounds, Style.ButtonRounding, Style.ButtonRounding, 0, 0);
				}
			}
		}

		/// <summary>
		/// Pressed top part with the (r, r, 0, 0) pattern, in the same order of fill, clipped
		/// shadow, clip restore and border.
		/// </summary>
		public override void DrawPressedTopButton(Graphics g, Rectangle bounds)
		{
			using (var buttonBrushBg = new LinearGradientBrush(bounds, Style.PressedBackgroundColor1, Style.PressedBackgroundColor2, LinearGradientMode.Vertical))
			using (var buttonPenBorder1 = new Pen(Style.PressedBorderColor, ApplicationRenderer.ScaleD(1, DeviceDpi)))
			using (var buttonPenBorder = new Pen(Color.FromArgb(40, Color.Black), 2))
			{
				if (Style.ButtonRounding == 0)
				{
					var region = g.Clip;
					g.FillRectangle(buttonBrushBg, bounds);
					g.SetClip(bounds);
					g.DrawRectangle(buttonPenBorder, DrawingUtils.OffsetRectangle(bounds, 2, 2));
					g.DrawRectangle(buttonPenBorder, DrawingUtils.OffsetRectangle(bounds, 1, 1));
					g.Clip = region;
					g.DrawRectangle(buttonPenBorder1, bounds);
				}
				else
				{
					var region = g.Clip;
					DrawingUtils.FillRoundRectangle(g, buttonBrushBg, bounds, Style.ButtonRounding, Style.ButtonRounding, 0, 0);
					var roundRectPath = DrawingUtils.GetRoundRectPath(bounds, Style.ButtonRounding, Style.ButtonRounding, 0, 0);
					g.SetClip(roundRectPath);
					DrawingUtils.DrawRoundRectangle(g, buttonPenBorder, DrawingUtils.OffsetRectangle(bounds, 2, 2), Style.ButtonRounding, Style.ButtonRounding, 0, 0);
					DrawingUtils.DrawRoundRectangle(g, buttonPenBorder, DrawingUtils.OffsetRectangle(bounds, 1, 1), Style.ButtonRounding, Style.ButtonRounding, 0, 0);
					g.Clip = region;
					DrawingUtils.DrawRoundRectangle(g, buttonPenBorder1, bounds, Style.ButtonRounding, Style.ButtonRounding, 0, 0);
				}
			}
		}

		public override void DrawHoverBottomButton(Graphics g, Rectangle bounds)
		{
			using (var bgBrush = new LinearGradientBrush(bounds, Style.HoverBackgroundColor1, Style.HoverBackgroundColor2, LinearGradientMode.Vertical))
			using (var borderPen = new Pen(Style.HoverItemBorderColor, ApplicationRenderer.ScaleD(1, DeviceDpi)))
			{
				if (Style.ButtonRounding == 0)
				{
					g.FillRectangle(bgBrush, bounds);
					g.DrawRectangle(borderPen, bounds);
				}
				else
				{
					DrawingUtils.FillRoundRectangle(g, bgBrush, bounds, 0, 0, Style.ButtonRounding, Style.ButtonRounding);
					DrawingUtils.DrawRoundRectangle(g, borderPen, bounds, 0, 0, Style.ButtonRounding, Style.ButtonRounding);
				}
			}
		}

		/// <summary>
		/// Pressed bottom part with the (0, 0, r, r) pattern, in the same order as the other
		/// pressed painters.
		/// </summary>
		public override void DrawPressedBottomButton(Graphics g, Rectangle bounds)
		{
			using (var buttonBrushBg = new LinearGradientBrush(bounds, Style.PressedBackgroundColor1, Style.PressedBackgroundColor2, LinearGradientMode.Vertical))
			using (var buttonPenBorder1 = new Pen(Style.PressedBorderColor, ApplicationRenderer.ScaleD(1, DeviceDpi)))
			using (var buttonPenBorder = new Pen(Color.FromArgb(40, Color.Black), ApplicationRenderer.ScaleD(2, DeviceDpi)))
			{
				if (Style.ButtonRounding == 0)
				{
					var region = g.Clip;
					g.FillRectangle(buttonBrushBg, bounds);
					g.SetClip(bounds);
					g.DrawRectangle(buttonPenBorder, DrawingUtils.OffsetRectangle(bounds, 2, 2));
					g.DrawRectangle(buttonPenBorder, DrawingUtils.OffsetRectangle(bounds, 1, 1));
					g.Clip = region;
					g.DrawRectangle(buttonPenBorder1, bounds);
				}
				else
				{
					var region = g.Clip;
					DrawingUtils.FillRoundRectangle(g, buttonBrushBg, bounds, 0, 0, Style.ButtonRounding, Style.ButtonRounding);
					var roundRectPath = DrawingUtils.GetRoundRectPath(bounds, 0, 0, Style.ButtonRounding, Style.ButtonRounding);
					g.SetClip(roundRectPath);
					DrawingUtils.DrawRoundRectangle(g, buttonPenBorder, DrawingUtils.OffsetRectangle(bounds, 2, 2), 0, 0, Style.ButtonRounding, Style.ButtonRounding);
					DrawingUtils.DrawRoundRectangle(g, buttonPenBorder, DrawingUtils.OffsetRectangle(bounds, 1, 1), 0, 0, Style.ButtonRounding, Style.ButtonRounding);
					g.Clip = region;
					DrawingUtils.DrawRoundRectangle(g, buttonPenBorder1, bounds, 0, 0, Style.ButtonRounding, Style.ButtonRounding);
				}
			}
		}

		/// <summary>
		/// Hover for menu entries. It takes its radius from MenuItemRounding instead of
		/// ButtonRounding, so menus and buttons can have different radii.
		/// </summary>
		public override void DrawMenuHover(Graphics g, Rectangle bounds)
		{
			// The empty rectangle returns before a LinearGradientBrush is built from it, since
			// GDI+ will not create that brush from a zero-size rectangle.
			if (bounds.IsEmpty) return;
			using (var bgBrush = new LinearGradientBrush(bounds, Style.HoverBackgroundColor1, Style.HoverBackgroundColor2, LinearGradientMode.Vertical))
			using (var borderPen = new Pen(Style.HoverItemBorderColor, ApplicationRenderer.ScaleD(1, DeviceDpi)))
			{
				if (Style.MenuItemRounding == 0)
				{
					g.FillRectangle(bgBrush, bounds);
					g.DrawRectangle(borderPen, bounds);
				}
				else
				{
					DrawingUtils.FillRoundRectangle(g, bgBrush, bounds, Style.MenuItemRounding);
					DrawingUtils.DrawRoundRectangle(g, borderPen, bounds, Style.MenuItemRounding);
				}
			}
		}

		/// <summary>
		/// Fills and outlines the ribbon body as one rounded shape, with Style.RibbonRounding
		/// passed through ScaleD for DeviceDpi as the radius.
		/// </summary>
		public override void DrawBodyBackground(Graphics g, RectangleF bounds, bool isFloating)
		{
			// Nothing is drawn when the body ends at or left of X 0, when its bottom is at most 1
			// (for example Y 0 and Height 1 gives Bottom - 1 = 0), or when the ribbon is floating.
			if (!(bounds.Right <= 0) && !(bounds.Bottom - 1 <= 0) && !isFloating)
			{
				var backgroundPath = DrawingUtils.GetRoundRectPath(bounds, ApplicationRenderer.ScaleD(Style.RibbonRounding, DeviceDpi));

				g.FillPath(new LinearGradientBrush(bounds, Style.BackgroundColor1, Style.BackgroundColor2, LinearGradientMode.Vertical), backgroundPath);
				g.DrawPath(new Pen(Style.BorderColor, ApplicationRenderer.ScaleD(1, DeviceDpi)), backgroundPath);
			}
		}

		/// <summary>
		/// Only the active-tab marker is painted; the header and text rectangles take no part in
		/// the drawing here.
		/// </summary>
		public override void DrawRibbonHeader(Graphics g, Rectangle headerBounds, Rectangle activeTabBounds, Rectangle tabTextBounds, Rectangle activeTabMarkerBounds)
		{
			using (var activeTabMarkerBrush = new SolidBrush(Style.ActiveTabMarkerColor))
			{
				var oldPixelOffsetMode = g.PixelOffsetMode;
				// HighQuality applies the half-pixel offset to the marker fill. The earlier mode
				// is saved and restored so the caller's Graphics keeps its own setting.
				g.PixelOffsetMode = PixelOffsetMode.HighQuality;
				// An empty active tab rectangle suppresses the marker, even though the marker
				// rectangle itself is never tested.
				if (!activeTabBounds.IsEmpty)
				{
					g.FillRectangle(activeTabMarkerBrush, activeTabMarkerBounds);
				}
				g.PixelOffsetMode = oldPixelOffsetMode;
			}
		}

		/// <summary>
		/// Builds an open outline that runs along the baseline, up around the active tab and back
		/// along the baseline. The RectangleF arguments are structs copied on the call, so the
		/// height changes below touch only the locals. Example: a header from X 0 to 400 and a tab
		/// at X 80, Y 0, Width 60, Height 30 give a baseline at Y 29 from 0 to 80, tab sides at X
		/// 80 and 140 from Y 29 up to 0, and a baseline from 140 to 400.
		/// </summary>
		public GraphicsPath GetTabsOutlinePath(RectangleF headerBounds, RectangleF activeTabBounds)
		{
			// Taking one off each height puts the bottom edge on the last row inside the rectangle
			// instead of one row past it.
			headerBounds.Height--;
			activeTabBounds.Height -= 1;
			var path = new GraphicsPath();
			// The left baseline segment is added only when the tab's X is greater than zero.
			if (activeTabBounds.X > 0)
				path.AddLine(headerBounds.X, activeTabBounds.Bottom, activeTabBounds.X, activeTabBounds.Bottom);
			path.AddLine(new PointF(activeTabBounds.Left, activeTabBounds.Bottom), new PointF(activeTabBounds.Left, activeTabBounds.Top));
			path.AddLine(new PointF(activeTabBounds.Left, activeTabBounds.Top), new PointF(activeTabBounds.Right, activeTabBounds.Top));
			path.AddLine(new PointF(activeTabBounds.Right, activeTabBounds.Top), new PointF(activeTabBounds.Right, activeTabBounds.Bottom));
			// Likewise, the right baseline segment is added only when the tab ends before the
			// header's right edge.
			if (activeTabBounds.Right < headerBounds.Right)
			{
				path.AddLine(activeTabBounds.Right, activeTabBounds.Bottom, headerBounds.Right, activeTabBounds.Bottom);
			}
			return path;
		}

		/// <summary>
		/// Marks a hovered tab with a filled bar across its full width near the bottom. The bounds
		/// shift by half a pixel, and the bar, ScaleD(2, DeviceDpi) thick, ends 2 above the shifted
		/// bottom. For Y 0, Height 30 and a thickness of 2 the bar spans Y 26.5 to 28.5.
		/// </summary>
		public override void DrawHoverTabHeader(Graphics g, Rectangle bounds)
		{
			using (var hoverTabMarkerBrush = new SolidBrush(Style.HoverTabMarkerColor))
			{
				RectangleF textBounds = bounds;
				textBounds.Offset(0.5f, 0.5f);
				var scaledThickness = ApplicationRenderer.ScaleD(2, DeviceDpi);
				g.FillRectangle(hoverTabMarkerBrush, new RectangleF(textBounds.X, textBounds.Bottom - scaledThickness - 2, textBounds.Width, scaledThickness));
			}
		}
		/// <summary>
		/// Same bar, placement and color for a hovered tab page header.
		/// </summary>
		public override void DrawHoverTabPageHeader(Graphics g, Rectangle bounds)
		{
			using (var hoverTabMarkerBrush = new SolidBrush(Style.HoverTabMarkerColor))
			{
				RectangleF textBounds = bounds;
				textBounds.Offset(0.5f, 0.5f);
				var scaledThickness = ApplicationRenderer.ScaleD(2, DeviceDpi);
				g.FillRectangle(hoverTabMarkerBrush, new RectangleF(textBounds.X, textBounds.Bottom - scaledThickness - 2, textBounds.Width, scaledThickness));
			}
		}
		/// <summary>
		/// Tab page headers get no painting in their normal state; only the hover method above
		/// draws a marker for them.
		/// </summary>
		public override void DrawTabPageHeader(Graphics g, Rectangle bounds)
		{
		}

		/// <summary>
		/// Returns an open tab outline. It runs from bottom-right to bottom-left one unit lower, up
		/// the left side, across the top and down the right side to one unit below the bottom. The
		/// figure is not closed, so FillPath would close it implicitly from the last point back to
		/// the first.
		/// </summary>
		public GraphicsPath GetTabPath(RectangleF bounds)
		{
			var path = new GraphicsPath();
			path.AddLine(bounds.Right, bounds.Bottom, bounds.Left, bounds.Bottom + 1);
			path.AddLine(new PointF(bounds.Left, bounds.Bottom), new PointF(bounds.Left, bounds.Top));
			path.AddLine(new PointF(bounds.Left, bounds.Top), new PointF(bounds.Right, bounds.Top));
			path.AddLine(new PointF(bounds.Right, bounds.Top), new PointF(bounds.Right, bounds.Bottom + 1));
			return path;
		}
		/// <summary>
		/// Group background: a vertical gradient fill plus one separator line on the right edge,
		/// inset 2 units from top and bottom; no other border is drawn.
		/// </summary>
		public override void DrawGroupBackground(Graphics g, Rectangle bounds)
		{
			// A zero width or height returns before the gradient brush is created, because GDI+
			// rejects a zero-size rectangle for that brush.
			if (bounds.Width == 0 || bounds.Height == 0) return;
			Brush brush = new LinearGradientBrush(bounds, Style.GroupBackgroundColor1, Style.GroupBackgroundColor2, LinearGradientMode.Vertical);
			g.FillRectangle(brush, Rectangle.Round(bounds));
			using (var borderPen = new Pen(Style.GroupBorderColor, ApplicationRenderer.ScaleD(1, DeviceDpi)))
			{
				g.DrawLine(borderPen, bounds.Right, bounds.Y + 2, bounds.Right, bounds.Bottom - 2);
			}
		}
		/// <summary>
		/// Hovered group: a gradient fill through a rounded path at the scaled ribbon radius, with
		/// no separator line.
		/// </summary>
		public override void DrawHoverGroupBackground(Graphics g, Rectangle bounds)
		{
			if (bounds.Width == 0 || bounds.Height == 0) return;
			Brush brush = new LinearGradientBrush(bounds, Style.HoverGroupBackgroundColor1, Style.HoverGroupBackgroundColor2, LinearGradientMode.Vertical);
			var outlinePath = DrawingUtils.GetRoundRectPath(bounds, ApplicationRenderer.ScaleD(Style.RibbonRounding, DeviceDpi));
			g.FillPath(brush, outlinePath);
		}
		/// <summary>
		/// Paints the dialog launcher glyph: top and left edge lines, a diagonal from the one-third
		/// point to the bottom-right corner, and a filled triangle in that corner. Positions use
		/// integer division, so a 12 by 12 area at 0,0 gives a diagonal from (4, 4) to (12, 12) and
		/// triangle corners (4, 12), (12, 12) and (12, 4).
		/// </summary>
		public override void DrawDialogSymbol(Graphics g, Color color, Rectangle bounds)
		{
			// Every point below is taken from the rectangle that DrawingUtils.InflateRectangle
			// returns for -8, not from bounds directly.
			Rectangle drawingBounds = DrawingUtils.InflateRectangle(bounds, -8);
			using (var pen = new Pen(color, ApplicationRenderer.ScaleD(1, DeviceDpi)))
			using (var brush = new SolidBrush(color))
			{
				g.DrawLine(pen, drawingBounds.X, drawingBounds.Y, drawingBounds.Right, drawingBounds.Y);
				g.DrawLine(pen, drawingBounds.X, drawingBounds.Y, drawingBounds.X, drawingBounds.Bottom);
				g.DrawLine(pen, drawingBounds.X + drawingBounds.Width / 3, drawingBounds.Y + drawingBounds.Height / 3, drawingBounds.Right, drawingBounds.Bottom);
				g.FillPolygon(brush, new[] {
					new Point(drawingBounds.X + drawingBounds.Width / 3, drawingBounds.Bottom),
					new Point(drawingBounds.Right, drawingBounds.Bottom),
					new Point(drawingBounds.Right, drawingBounds.Y + drawingBounds.Height / 3),
				});
			}
		}
		/// <summary>
		/// Group caption strip: a gradient fill with a fixed radius of 2, then the text in the
		/// group font and color, laid out with OneLineCenterSf.
		/// </summary>
		public override void DrawGroupHeader(Graphics g, Rectangle bounds, string text)
		{
			DrawingUtils.FillRoundRectangle(g, new LinearGradientBrush(bounds, Style.GroupHeaderBackgroundColor1, Style.GroupHeaderBackgroundColor2, LinearGradientMode.Vertical), bounds, 2);
			g.DrawString(text, Style.GroupFont, new SolidBrush(Style.GroupForeColor), bounds, OneLineCenterSf);
		}
		/// <summary>
		/// Generic hovered item, filled with the hover gradient like the left and top parts but
		/// rounded evenly with ButtonRounding.
		/// </summary>
		public override void DrawHoverItem(Graphics g, Rectangle bounds)
		{
			using (var bgBrush = new LinearGradientBrush(bounds, Style.HoverBackgroundColor1, Style.HoverBackgroundColor2, LinearGradientMode.Vertical))
			using (var borderPen = new Pen(Style.HoverItemBorderColor, ApplicationRenderer.ScaleD(1, DeviceDpi)))
			{
				if (Style.ButtonRounding == 0)
				{
					g.FillRectangle(bgBrush, bounds);
					g.DrawRectangle(borderPen, bounds);
				}
				else
				{
					DrawingUtils.FillRoundRectangle(g, bgBrush, bounds, Style.ButtonRounding);
					DrawingUtils.DrawRoundRectangle(g, borderPen, bounds, Style.ButtonRounding);
				}
			}
		}
		/// <summary>
		/// The gallery body uses fixed colors instead of Style: white at alpha 60 for the fill and
		/// black at alpha 80 for the border, so whatever lies beneath shows through.
		/// </summary>
		public override void DrawGalleryBody(Graphics g, Rectangle bounds)
		{
			using (var bgBrush = new SolidBrush(Color.FromArgb(60, Color.White)))
			using (var borderPen = new Pen(Color.FromArgb(80, Color.Black), ApplicationRenderer.ScaleD(1, DeviceDpi)))
			{
				if (Style.ButtonRounding == 0)
				{
					g.FillRectangle(bgBrush, bounds);
					g.DrawRectangle(borderPen, bounds);
				}
				else
				{
					DrawingUtils.FillRoundRectangle(g, bgBrush, bounds, Style.ButtonRounding);
					DrawingUtils.DrawRoundRectangle(g, borderPen, bounds, Style.ButtonRounding);
				}
			}
		}
		/// <summary>
		/// Overlays a translucent black diagonal hatch on a transparent background, so the item
		/// already drawn underneath stays visible between the stripes.
		/// </summary>
		public override void DrawPermanentlyNotAvailable(Graphics g, Rectangle bounds)
		{
			g.FillRectangle(new HatchBrush(HatchStyle.DarkDownwardDiagonal, Color.FromArgb(60, Color.Black), Color.Transparent), bounds);
		}
		/// <summary>
		/// Highlight for a tab header whose menu is open. Rectangle is a struct, so a negative
		/// Inflate shrinks only this copy. For example, a 60 by 24 rectangle with scaled values 2
		/// and 1 becomes 56 by 22, moved 2 right and 1 down.
		/// </summary>
		public override void DrawTabHeaderWithOpenMenu(Graphics g, Rectangle bounds)
		{
			bounds.Inflate(-ApplicationRenderer.ScaleD(2, DeviceDpi), -ApplicationRenderer.ScaleD(1, DeviceDpi));
			// If shrinking leaves no area, nothing is drawn.
			if (bounds.Width <= 0 || bounds.Height <= 0) return;
			using (var brushBg = new SolidBrush(Style.CheckedBackgroundColor1))
			{
				// This fill always goes through the rounded helper; there is no branch for a
				// radius of zero.
				DrawingUtils.FillRoundRectangle(g, brushBg, bounds, Style.ButtonRounding);
			}
		}

		/// <summary>
		/// The menu item hover, selection and active marker painters take their radius from
		/// ApplicationRenderer.GetScaled(g).DefaultRounding and their colors from
		/// ApplicationRenderer.BasicStyle, not from this renderer's Style.
		/// </summary>
		public override void DrawHoverMenuItem(Graphics g, Rectangle bounds)
		{
			var roundRectPath = DrawingUtils.GetRoundRectPath(bounds, ApplicationRenderer.GetScaled(g).DefaultRounding);
			g.FillPath(new SolidBrush(ApplicationRenderer.BasicStyle.HoverColor1), roundRectPath);
		}

		public override void DrawSelectedMenuItem(Graphics g, Rectangle bounds)
		{
			var roundRectPath = DrawingUtils.GetRoundRectPath(bounds, ApplicationRenderer.GetScaled(g).DefaultRounding);
			g.FillPath(new SolidBrush(ApplicationRenderer.BasicStyle.CheckedColor1), roundRectPath);
		}

		public override void DrawActiveItemMarker(Graphics g, Rectangle bounds)
		{
			var roundRectPath = DrawingUtils.GetRoundRectPath(bounds, ApplicationRenderer.GetScaled(g).DefaultRounding);
			g.FillPath(new SolidBrush(ApplicationRenderer.BasicStyle.ActiveItemMarkerColor), roundRectPath);
		}

		/// <summary>
		/// The clone gets its own RibbonStyle, built from this renderer's style, rather than a
		/// shared reference. Setting properties on one renderer's Style object therefore leaves the
		/// other's object unchanged.
		/// </summary>
		public override RibbonRenderer Clone()
		{
			return new RoundedRibbonRenderer() { Style = new RibbonStyle(this.Style) };
		}
		/// <summary>
		/// Side menu selection and hover are fills only, with no border, at the button radius.
		/// </summary>
		public override void DrawSelectedSideMenuItem(Graphics g, Rectangle bounds)
		{
			using (var bgBrush = new SolidBrush(Style.ActiveSideMenuBackgroundColor))
			{
				DrawingUtils.FillRoundRectangle(g, bgBrush, bounds, Style.ButtonRounding);
			}
		}

		public override void DrawHoverSideMenuItem(Graphics g, Rectangle bounds)
		{
			using (var bgBrush = new SolidBrush(Style.HoverSideMenuBackgroundColor))
			{
				DrawingUtils.FillRoundRectangle(g, bgBrush, bounds, Style.ButtonRounding);
			}
		}
	}
}
