/*
 * Paints ribbon parts in a glossy style by overriding RibbonRenderer drawing hooks, filling and
 * outlining rounded shapes through DrawingUtils with colors read from the inherited Style. Button
 * states follow two patterns: hover and checked states fill with a gloss gradient and then draw a
 * border, while pressed states fill a plain gradient, clip to a rounded path, draw two translucent
 * dark outlines as an inner shade, restore the clip and finish with the border. Tab and header
 * outlines are built as GraphicsPath objects by GetTabsOutlinePath and GetTabPath, whose bottom
 * arcs flare outward so a tab merges into the baseline. The methods draw only on the Graphics
 * passed in and keep no state of their own between calls.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using Ribbon.Utils;

namespace Ribbon.RibbonControl {
  public class ShinyRibbonRenderer : RibbonRenderer {

    /// <summary>
    /// Header hover uses the same gloss-fill-then-border pattern as DrawHoverButton, but with the
    /// header colors and a corner radius of 2.
    /// </summary>
    public override void DrawHoverHeaderButton(Graphics g, Rectangle bounds) {
      DrawingUtils.FillGlossRoundRectangle(g, new LinearGradientBrush(bounds, Style.HeaderHoverBackgroundColor1, Style.HeaderHoverBackgroundColor2, LinearGradientMode.Vertical), bounds, 2);
      DrawingUtils.DrawRoundRectangle(g, new Pen(Style.HeaderHoverBorderColor), bounds, 2);
    }

    public override void DrawPressedHeaderButton(Graphics g, Rectangle bounds) {
      // The clip is saved because SetClip replaces it. It is restored before the border so the
      // border is not cut by the rounded clip and the caller's clip is unchanged afterwards.
      var savedClip = g.Clip;
      DrawingUtils.FillRoundRectangle(g, new LinearGradientBrush(bounds, Style.HeaderPressedBackgroundColor1, Style.HeaderPressedBackgroundColor2, LinearGradientMode.Vertical), bounds, 2);
      GraphicsPath pathClip = DrawingUtils.GetRoundRectPath(bounds, 2f);
      g.SetClip(pathClip);
      // These are two 2px strokes of black at alpha 40 around rectangles adjusted by
      // OffsetRectangle with 2 and then with 1. Where the strokes overlap the shade is darker, and
      // the clip trims whatever falls outside the rounded button shape.
      DrawingUtils.DrawRoundRectangle(g, new Pen(Color.FromArgb(40, Color.Black), 2.0f), DrawingUtils.OffsetRectangle(bounds, 2, 2), 2);
      DrawingUtils.DrawRoundRectangle(g, new Pen(Color.FromArgb(40, Color.Black), 2.0f), DrawingUtils.OffsetRectangle(bounds, 1, 1), 2);
      g.Clip = savedClip;
      DrawingUtils.DrawRoundRectangle(g, new Pen(Style.HeaderPressedBorderColor), bounds, 2);
    }

    public override void DrawHoverButton(Graphics g, Rectangle bounds) {
      DrawingUtils.FillGlossRoundRectangle(g, new LinearGradientBrush(bounds, Style.HoverBackgroundColor1, Style.HoverBackgroundColor2, LinearGradientMode.Vertical), bounds, 2);
      DrawingUtils.DrawRoundRectangle(g, new Pen(Style.HoverBorderColor), bounds, 2);
    }

    public override void DrawCheckedButton(Graphics g, Rectangle bounds) {
      DrawingUtils.FillGlossRoundRectangle(g, new LinearGradientBrush(bounds, Style.CheckedBackgroundColor1, Style.CheckedBackgroundColor2, LinearGradientMode.Vertical), bounds, 2);
      DrawingUtils.DrawRoundRectangle(g, new Pen(Style.CheckedBorderColor), bounds, 2);
    }

    public override void DrawPressedButton(Graphics g, Rectangle bounds) {
      var savedClip = g.Clip;
      DrawingUtils.FillRoundRectangle(g, new LinearGradientBrush(bounds, Style.PressedBackgroundColor1, Style.PressedBackgroundColor2, LinearGradientMode.Vertical), bounds, 2);
      GraphicsPath pathClip = DrawingUtils.GetRoundRectPath(bounds, 2f);
      g.SetClip(pathClip);
      DrawingUtils.DrawRoundRectangle(g, new Pen(Color.FromArgb(40, Color.Black), 2.0f), DrawingUtils.OffsetRectangle(bounds, 2, 2), 2);
      DrawingUtils.DrawRoundRectangle(g, new Pen(Color.FromArgb(40, Color.Black), 2.0f), DrawingUtils.OffsetRectangle(bounds, 1, 1), 2);
      g.Clip = savedClip;
      DrawingUtils.DrawRoundRectangle(g, new Pen(Style.PressedBorderColor), bounds, 2);
    }

    /// <summary>
    /// Light hover is the only button state drawn with a flat SolidBrush and no gloss.
    /// </summary>
    public override void DrawLightHoverButton(Graphics g, Rectangle bounds) {
      DrawingUtils.FillRoundRectangle(g, new SolidBrush(Style.LightHoverBackgroundColor), bounds, 2);
      DrawingUtils.DrawRoundRectangle(g, new Pen(Style.LightHoverBorderColor), bounds, 2);
    }

    /// <summary>
    /// The side and end variants use the four-radius overloads. The pattern 2,0,2,0 used here,
    /// 0,2,0,2 for right, 2,2,0,0 for top and 0,0,2,2 for bottom leaves some corners square, so
    /// buttons in a row can meet flush.
    /// </summary>
    public override void DrawHoverLeftButton(Graphics g, Rectangle bounds) {
      DrawingUtils.FillGlossRoundRectangle(g, new LinearGradientBrush(bounds, Style.HoverBackgroundColor1, Style.HoverBackgroundColor2, LinearGradientMode.Vertical), bounds, 2f, 0f, 2f, 0f);
      DrawingUtils.DrawRoundRectangle(g, new Pen(Style.HoverBorderColor), bounds, 2f, 0f, 2f, 0f);
    }
    public override void DrawPressedLeftButton(Graphics g, Rectangle bounds) {
      var savedClip = g.Clip;
      DrawingUtils.FillRoundRectangle(g, new LinearGradientBrush(bounds, Style.PressedBackgroundColor1, Style.PressedBackgroundColor2, LinearGradientMode.Vertical), bounds, 2f, 0f, 2f, 0f);
      // The clip path still uses a uniform radius of 2, while the fill and outlines use the
      // per-corner radii.
      GraphicsPath pathClip = DrawingUtils.GetRoundRectPath(bounds, 2f);
      g.SetClip(pathClip);
      DrawingUtils.DrawRoundRectangle(g, new Pen(Color.FromArgb(40, Color.Black), 2.0f), DrawingUtils.OffsetRectangle(bounds, 2, 2), 2f, 0f, 2f, 0f);
      DrawingUtils.DrawRoundRectangle(g, new Pen(Color.FromArgb(40, Color.Black), 2.0f), DrawingUtils.OffsetRectangle(bounds, 1, 1), 2f, 0f, 2f, 0f);
      g.Clip = savedClip;
      DrawingUtils.DrawRoundRectangle(g, new Pen(Style.PressedBorderColor), bounds, 2f, 0f, 2f, 0f);
    }

    public override void DrawHoverRightButton(Graphics g, Rectangle bounds) {
      DrawingUtils.FillGlossRoundRectangle(g, new LinearGradientBrush(bounds, Style.HoverBackgroundColor1, Style.HoverBackgroundColor2, LinearGradientMode.Vertical), bounds, 0f, 2f, 0f, 2f);
      DrawingUtils.DrawRoundRectangle(g, new Pen(Style.HoverBorderColor), bounds, 0f, 2f, 0f, 2f);
    }

    public override void DrawPressedRightButton(Graphics g, Rectangle bounds) {
      var savedClip = g.Clip;
      DrawingUtils.FillRoundRectangle(g, new LinearGradientBrush(bounds, Style.PressedBackgroundColor1, Style.PressedBackgroundColor2, LinearGradientMode.Vertical), bounds, 0f, 2f, 0f, 2f);
      GraphicsPath pathClip = DrawingUtils.GetRoundRectPath(bounds, 2f);
      g.SetClip(pathClip);
      DrawingUtils.DrawRoundRectangle(g, new Pen(Color.FromArgb(40, Color.Black), 2.0f), DrawingUtils.OffsetRectangle(bounds, 2, 2), 0f, 2f, 0f, 2f);
      DrawingUtils.DrawRoundRectangle(g, new Pen(Color.FromArgb(40, Color.Black), 2.0f), DrawingUtils.OffsetRectangle(bounds, 1, 1), 0f, 2f, 0f, 2f);
      g.Clip = savedClip;
      DrawingUtils.DrawRoundRectangle(g, new Pen(Style.PressedBorderColor), bounds, 0f, 2f, 0f, 2f);
    }

    
    public override void DrawHoverTopButton(Graphics g, Rectangle bounds) {
      DrawingUtils.FillGlossRoundRectangle(g, new LinearGradientBrush(bounds, Style.HoverBackgroundColor1, Style.HoverBackgroundColor2, LinearGradientMode.Vertical), bounds, 2f, 2f, 0f, 0f);
      DrawingUtils.DrawRoundRectangle(g, new Pen(Style.HoverBorderColor), bounds, 2f, 2f, 0f, 0f);
    }

    public override void DrawPressedTopButton(Graphics g, Rectangle bounds) {
      var savedClip = g.Clip;
      DrawingUtils.FillRoundRectangle(g, new LinearGradientBrush(bounds, Style.PressedBackgroundColor1, Style.PressedBackgroundColor2, LinearGradientMode.Vertical), bounds, 2f, 2f, 0f, 0f);
      GraphicsPath pathClip = DrawingUtils.GetRoundRectPath(bounds, 2f);
      g.SetClip(pathClip);
      DrawingUtils.DrawRoundRectangle(g, new Pen(Color.FromArgb(40, Color.Black), 2.0f), DrawingUtils.OffsetRectangle(bounds, 2, 2), 2f, 2f, 0f, 0f);
      DrawingUtils.DrawRoundRectangle(g, new Pen(Color.FromArgb(40, Color.Black), 2.0f), DrawingUtils.OffsetRectangle(bounds, 1, 1), 2f, 2f, 0f, 0f);
      g.Clip = savedClip;
      DrawingUtils.DrawRoundRectangle(g, new Pen(Style.PressedBorderColor), bounds, 2f, 2f, 0f, 0f);
    }

    
    public override void DrawHoverBottomButton(Graphics g, Rectangle bounds) {
      DrawingUtils.FillGlossRoundRectangle(g, new LinearGradientBrush(bounds, Style.HoverBackgroundColor1, Style.HoverBackgroundColor2, LinearGradientMode.Vertical), bounds, 0f, 0f, 2f, 2f);
      DrawingUtils.DrawRoundRectangle(g, new Pen(Style.HoverBorderColor), bounds, 0f, 0f, 2f, 2f);
    }

    public override void DrawPressedBottomButton(Graphics g, Rectangle bounds) {
      var savedClip = g.Clip;
      DrawingUtils.FillRoundRectangle(g, new LinearGradientBrush(bounds, Style.PressedBackgroundColor1, Style.PressedBackgroundColor2, LinearGradientMode.Vertical), bounds, 0f, 0f, 2f, 2f);
      GraphicsPath pathClip = DrawingUtils.GetRoundRectPath(bounds, 2f);
      g.SetClip(pathClip);
      DrawingUtils.DrawRoundRectangle(g, new Pen(Color.FromArgb(40, Color.Black), 2.0f), DrawingUtils.OffsetRectangle(bounds, 2, 2), 0f, 0f, 2f, 2f);
      DrawingUtils.DrawRoundRectangle(g, new Pen(Color.FromArgb(40, Color.Black), 2.0f), DrawingUtils.OffsetRectangle(bounds, 1, 1), 0f, 0f, 2f, 2f);
      g.Clip = savedClip;
      DrawingUtils.DrawRoundRectangle(g, new Pen(Style.PressedBorderColor), bounds, 0f, 0f, 2f, 2f);
    }

    /// <summary>
    /// Menu hover and DrawHoverItem paint exactly like DrawHoverButton.
    /// </summary>
    public override void DrawMenuHover(Graphics g, Rectangle bounds) {
      DrawingUtils.FillGlossRoundRectangle(g, new LinearGradientBrush(bounds, Style.HoverBackgroundColor1, Style.HoverBackgroundColor2, LinearGradientMode.Vertical), bounds, 2);
      DrawingUtils.DrawRoundRectangle(g, new Pen(Style.HoverBorderColor), bounds, 2);
    }

    public override void DrawBodyBackground(Graphics g, RectangleF bounds) {
      // The line sits at Bottom - 1 because Bottom is one past the last filled row, so a line at
      // Bottom would fall outside the gradient.
      g.FillRectangle(new LinearGradientBrush(bounds, Style.BackgroundColor1, Style.BackgroundColor2, LinearGradientMode.Vertical), bounds);
      g.DrawLine(new Pen(Style.BorderColor), bounds.X, bounds.Bottom - 1, bounds.Right, bounds.Bottom - 1);
    }

    public override void DrawRibbonHeader(Graphics g, Rectangle headerBounds, Rectangle activeTabBounds) {
      // The 2px pen with round joins keeps the corners of the outline path smooth. The pen is
      // disposed by the using block below.
      var p = new Pen(Style.BorderColor, 2.0f) { LineJoin = LineJoin.Round };
      using(var pen = p) {
        // With no active tab, a straight line is drawn at y = headerBounds.Height from x =
        // headerBounds.X to x = headerBounds.Width. These values match the header's bottom and
        // right edges only when the header starts at 0,0.
        if(activeTabBounds.IsEmpty)
          g.DrawLine(pen, headerBounds.X, headerBounds.Height, headerBounds.Width, headerBounds.Height);
        else {
          // The radius 5 is passed as a diameter: each corner arc fits in a 5x5 square.
          GraphicsPath path = GetTabsOutlinePath(headerBounds, activeTabBounds, 5);
          g.DrawPath(pen, path);
        }
      }
    }
    /// <summary>
    /// Traces the header baseline, rises around the active tab and returns to the baseline. The
    /// bottom corners flare outward and the top corners are rounded inward.
    /// </summary>
    public GraphicsPath GetTabsOutlinePath(RectangleF headerBounds, RectangleF activeTabBounds, int roundWidth) {
      // The rectangles are value copies, so trimming them does not affect the caller. Raising the
      // baseline by 1 and shortening the tab by 2 keeps the 2px pen inside the drawn area.
      headerBounds.Height--;
      activeTabBounds.Height -= 2;
      // The diameter is clamped to the tab's smaller side. For example, a tab trimmed to 60x3
      // keeps width >= height, height 3 < 5, so roundWidth becomes 3.
      if(activeTabBounds.Width < activeTabBounds.Height) {
        if(activeTabBounds.Width < roundWidth) roundWidth = (int)activeTabBounds.Width;
      } else {
        if(activeTabBounds.Height < roundWidth) roundWidth = (int)activeTabBounds.Height;
      }
      // The int cast truncates, so a side under 1 would give 0. Raising it to 1 keeps every arc
      // rectangle from being zero-sized.
      if(roundWidth == 0) roundWidth = 1;
      GraphicsPath path = new GraphicsPath();
      // roundWidth / 2 is integer division (5 / 2 = 2). The left baseline segment is added only if
      // the tab's left flare starts right of x = 0.
      if(activeTabBounds.X - roundWidth / 2 > 0)
        path.AddLine(headerBounds.X, headerBounds.Bottom, activeTabBounds.X - roundWidth / 2, headerBounds.Bottom);
      // Bottom-left flare: a 0 to 90 degree quarter arc in the square just outside the tab's
      // lower-left corner. It links the tab's left edge to the baseline.
      path.AddArc(new RectangleF(activeTabBounds.Left - roundWidth, activeTabBounds.Bottom - roundWidth, roundWidth, roundWidth), 0, 90);
      path.AddLine(new PointF(activeTabBounds.Left, activeTabBounds.Bottom - roundWidth / 2), new PointF(activeTabBounds.Left, activeTabBounds.Top + roundWidth / 2));
      // Top-left corner: a 180 to 270 degree arc inside the tab, followed by the top edge that
      // stops half a diameter short of each corner.
      path.AddArc(new RectangleF(activeTabBounds.Left, activeTabBounds.Top, roundWidth, roundWidth), 180, 90);
      path.AddLine(new PointF(activeTabBounds.Left + roundWidth / 2, activeTabBounds.Top), new PointF(activeTabBounds.Right - roundWidth / 2, activeTabBounds.Top));
      // Top-right corner, 270 to 360 degrees, mirroring the top-left one.
      path.AddArc(new RectangleF(activeTabBounds.Right - roundWidth, activeTabBounds.Top, roundWidth, roundWidth), 270, 90);
      path.AddLine(new PointF(activeTabBounds.Right, activeTabBounds.Top + roundWidth / 2), new PointF(activeTabBounds.Right, activeTabBounds.Bottom - roundWidth / 2));
      // Bottom-right flare: a 90 to 180 degree arc in the square just outside the tab's
      // lower-right corner, mirroring the left flare.
      path.AddArc(new RectangleF(activeTabBounds.Right, activeTabBounds.Bottom - roundWidth, roundWidth, roundWidth), 90, 90);

      // The right baseline segment is added only when the right flare ends before the header's
      // right edge. It then runs to the header's bottom-right.
      if(activeTabBounds.Right + roundWidth / 2 < headerBounds.Right)
        path.AddLine(activeTabBounds.Right + roundWidth / 2, activeTabBounds.Bottom, headerBounds.Right, headerBounds.Bottom);
      return path;
    }

    /// <summary>
    /// The same path is filled and then stroked with a 2px pen, so the outline straddles the
    /// shape's edge on top of the fill. The hover variants below differ only in the Style colors
    /// they read.
    /// </summary>
    public override void DrawTabPageHeader(Graphics g, Rectangle bounds) {
      var p = new Pen(Style.TabPageBorderColor, 2.0f);
      var brush = new LinearGradientBrush(bounds, Style.TabPageBackgroundColor, Style.TabPageBackgroundColor2, LinearGradientMode.Vertical);
      GraphicsPath path = GetTabPath(bounds, 5);

      g.FillPath(brush, path);
      g.DrawPath(p, path);
    }

    public override void DrawHoverTabPageHeader(Graphics g, Rectangle bounds) {
      var p = new Pen(Style.HoverTabPageBorderColor, 2.0f);
      var brush = new LinearGradientBrush(bounds, Style.HoverTabPageBackgroundColor, Style.HoverTabPageBackgroundColor2, LinearGradientMode.Vertical);
      GraphicsPath path = GetTabPath(bounds, 5);

      g.FillPath(brush, path);
      g.DrawPath(p, path);
    }
    public override void DrawHoverTabHeader(Graphics g, Rectangle bounds) {
      var p = new Pen(Style.HoverTabBorderColor, 2.0f);
      var brush = new LinearGradientBrush(bounds, Style.HoverTabBackgroundColor, Style.HoverTabBackgroundColor2, LinearGradientMode.Vertical);
      GraphicsPath path = GetTabPath(bounds, 5);

      g.FillPath(brush, path);
      g.DrawPath(p, path);
    }
    /// <summary>
    /// Builds the outline of a single tab with outward-flaring bottom corners. It uses the same
    /// diameter clamping as GetTabsOutlinePath but does not trim the height first.
    /// </summary>
    public GraphicsPath GetTabPath(RectangleF bounds, int roundWidth) {
      if(bounds.Width < bounds.Height) {
        if(bounds.Width < roundWidth) roundWidth = (int)bounds.Width;
      } else {
        if(bounds.Height < roundWidth) roundWidth = (int)bounds.Height;
      }
      GraphicsPath path = new GraphicsPath();
      // The path starts with a bottom line that runs from the right flare's end to the left
      // flare's end, so the filled shape includes both flares. For example, with roundWidth 5 the
      // line reaches 2px past each side.
      path.AddLine(bounds.Right + roundWidth / 2, bounds.Bottom, bounds.Left - roundWidth / 2, bounds.Bottom);
      path.AddArc(new RectangleF(bounds.Left - roundWidth, bounds.Bottom - roundWidth, roundWidth, roundWidth), 0, 90);
      path.AddLine(new PointF(bounds.Left, bounds.Bottom - roundWidth / 2), new PointF(bounds.Left, bounds.Top + roundWidth / 2));
      path.AddArc(new RectangleF(bounds.Left, bounds.Top, roundWidth, roundWidth), 180, 90);
      path.AddLine(new PointF(bounds.Left + roundWidth / 2, bounds.Top), new PointF(bounds.Right - roundWidth / 2, bounds.Top));
      path.AddArc(new RectangleF(bounds.Right - roundWidth, bounds.Top, roundWidth, roundWidth), 270, 90);
      path.AddLine(new PointF(bounds.Right, bounds.Top + roundWidth / 2), new PointF(bounds.Right, bounds.Bottom - roundWidth / 2));
      path.AddArc(new RectangleF(bounds.Right, bounds.Bottom - roundWidth, roundWidth, roundWidth), 90, 90);
      return path;
    }
    
    /// <summary>
    /// Fills a vertical gradient in a rounded rectangle with radius 2, then draws a 1px border
    /// disposed by its using block.
    /// </summary>
    public override void DrawGroupBackground(Graphics g, Rectangle bounds) {
      var brush = new LinearGradientBrush(bounds, Style.GroupBackgroundColor1, Style.GroupBackgroundColor2, LinearGradientMode.Vertical);
      DrawingUtils.FillRoundRectangle(g, brush, Rectangle.Round(bounds), 2);
      using(var pen = new Pen(Style.GroupBorderColor, 1.0f))
        DrawingUtils.DrawRoundRectangle(g, pen, Rectangle.Round(bounds), 2);
    }

    /// <summary>
    /// Same as DrawGroupBackground except for the hover gradient colors. The border color is not
    /// changed for hover.
    /// </summary>
    public override void DrawHoverGroupBackground(Graphics g, Rectangle bounds) {
      var brush = new LinearGradientBrush(bounds, Style.HoverGroupBackgroundColor1, Style.HoverGroupBackgroundColor2, LinearGradientMode.Vertical);
      DrawingUtils.FillRoundRectangle(g, brush, System.Drawing.Rectangle.Round(bounds), 2);
      using(var pen = new Pen(Style.GroupBorderColor, 1.0f))
        DrawingUtils.DrawRoundRectangle(g, pen, Rectangle.Round(bounds), 2);
    }

    /// <summary>
    /// Draws a corner-arrow glyph inside bounds inset by InflateRectangle with -8. It has lines
    /// along the top and left edges, a diagonal from the one-third point to the bottom-right, and a
    /// filled triangle in the bottom-right.
    /// </summary>
    public override void DrawDialogSymbol(Graphics g, Color color, Rectangle bounds) {
      var b = DrawingUtils.InflateRectangle(bounds, -8);
      using(var pen = new Pen(color))
      using(var brush = new SolidBrush(color)) {
        g.DrawLine(pen, 
          b.X, b.Y, 
          b.Right, b.Y);
        g.DrawLine(pen, 
          b.X, b.Y, 
          b.X, b.Bottom);
        // Integer division places the one-third point. For example, an inset rectangle of
        // 0,0,12,12 gives a diagonal from (4,4) to (12,12) and a triangle at (4,12), (12,12),
        // (12,4).
        g.DrawLine(pen, 
          b.X + b.Width / 3, b.Y + b.Height / 3, 
          b.Right, b.Bottom);

        g.FillPolygon(brush, new[] { 
          new Point(b.X + b.Width / 3, b.Bottom), 
          new Point(b.Right, b.Bottom), 
          new Point(b.Right, b.Y + b.Height / 3) });
      }
    }

    /// <summary>
    /// Fills a rounded gradient with no border, then centers the text on one line using the
    /// inherited OneLineCenterSf format, the group font and the group fore color.
    /// </summary>
    public override void DrawGroupHeader(Graphics g, Rectangle bounds, string text) {
      var brush = new LinearGradientBrush(bounds, Style.GroupHeaderBackgroundColor1, Style.GroupHeaderBackgroundColor2, LinearGradientMode.Vertical);
      DrawingUtils.FillRoundRectangle(g, brush, bounds, 2);
      g.DrawString(text, Style.GroupFont, new SolidBrush(Style.GroupForeColor), bounds, OneLineCenterSf);
    }

    
    public override void DrawHoverItem(Graphics g, Rectangle bounds) {
      DrawingUtils.FillGlossRoundRectangle(g, new LinearGradientBrush(bounds, Style.HoverBackgroundColor1, Style.HoverBackgroundColor2, LinearGradientMode.Vertical), bounds, 2);
      DrawingUtils.DrawRoundRectangle(g, new Pen(Style.HoverBorderColor), bounds, 2);
    }

    /// <summary>
    /// A translucent white fill (alpha 60) lets the background show through. The half-transparent
    /// black border (alpha 100) outlines the gallery.
    /// </summary>
    public override void DrawGalleryBody(Graphics g, Rectangle bounds) {
      DrawingUtils.FillRoundRectangle(g, new SolidBrush(Color.FromArgb(60, Color.White)), bounds, 2);
      DrawingUtils.DrawRoundRectangle(g, new Pen(Color.FromArgb(100, Color.Black), 1.0f), bounds, 2);
    }

    /// <summary>
    /// Draws only a diagonal hatch of translucent black over whatever is already painted, with no
    /// border, marking the area as unavailable.
    /// </summary>
    public override void DrawPermanentlyNotAvialable(Graphics g, Rectangle bounds) {
      DrawingUtils.FillRoundRectangle(g, new HatchBrush(HatchStyle.DarkDownwardDiagonal, Color.FromArgb(60, Color.Black)), bounds, 2);
    }
  }
}
