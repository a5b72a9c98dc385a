/*
 * Draws a progress-bar diagram element in one of many visual forms chosen by the model's Type, and
 * lets a dropped Graphic become its custom piece shape. DrawElement resolves the style, then
 * branches on the type. Most branches turn value and maximum into a fill fraction through GetRatio
 * and build their label through GetText. The unfilled background uses the base style and the
 * filled part uses the style's alternate style. The class holds no fields, so every drawing is
 * worked out fresh from ModelElement and Bounds.
 */
using System;
using System.Linq;
using ElleRen.Core.Projecting;
using System.Drawing;
using ElleRen.ProjectXml;
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramRendering;
using GarreTix.Common;
using GarreTix;
using GarreTix.DynamicEditor;
using ElleRen.Core.DiagramCanvas;
using ElleRen.Core.Controls.DiagramCanvasModeling;
using System.Xml.Linq;
using ElleRen.Core.Serialization.Exporting;
using ElleRen.Core.SystemServices;
using ElleRen.ProjectManagement.Commands.ProjectExplorerItemsManagement;
using ElleRen.Core.DiagramCanvas.Interaction;
using ElleRen.Core.DragDrop;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.Projecting.NamedItems;
using System.Windows.Forms;
using ElleRen.Core.CustomGraphics;
using ElleRen.Core.Commands.PropertiesCommands;
using GarreTix.Common.Commands;
using ElleRen.Core.Commands.PropertiesCommands.Infographics;
using ElleRen.Core.DiagramRendering.Grips;
using System.Drawing.Drawing2D;

namespace ElleRen.Core.DiagramItems.Infographic
{
    /// <summary>
    /// Wraps a ProgressBar model for the canvas. The detail load and save overrides below have
    /// empty bodies, so this class reads and writes nothing beyond what the base class handles.
    /// </summary>
    [Serializable]
    public class ConcreteProgressBar : ConcreteDiagramElement<ProgressBar>
    {
        public ConcreteProgressBar()
        {

        }

        public ConcreteProgressBar(ProgressBar item) : base(item) { }

        /// <summary>
        /// Places the element at explicit bounds instead of the default size.
        /// </summary>
        public ConcreteProgressBar(ProgressBar item, RectangleF bounds)
            : base(item, bounds)
        {
        }

        /// <summary>
        /// The default size is 150 wide by 40 tall at the origin. Round types such as Gauge, Pie or
        /// Donut draw ellipses into this rectangle, so at this size they appear flattened until the
        /// user resizes the element.
        /// </summary>
        public override RectangleF GetDefaultBounds()
        {
            return new RectangleF(0, 0, 150, 40);
        }

        /// <summary>
        /// Returns null for every location, so a hit anywhere on the element finds no navigable
        /// field.
        /// </summary>
        protected override DiagramNavigableField GetFieldAtNormalized(Point location)
        {
            return null;
        }

        /// <summary>
        /// No default field exists either, which matches GetFieldAtNormalized.
        /// </summary>
        public override DiagramNavigableField GetDefaultField()
        {
            return null;
        }

        /// <summary>
        /// Reads nothing from the element's XML; the body is empty.
        /// </summary>
        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
        }

        /// <summary>
        /// Writes no extra XML; the body is empty.
        /// </summary>
        public override void SaveDetails(SimXmlWriter xw)
        {
        }

        /// <summary>
        /// Like LoadItemDetails, takes nothing from the XElement.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {

        }

        /// <summary>
        /// Types that no case matches fall to the default branch and draw nothing. Most cases paint
        /// in the same layers: shadow, base background, filled part with the alternate style, then
        /// the outer border last so it lies over the fill.
        /// </summary>
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            ItemStyle style = param.GetStyle(Style);

            switch (ModelElement.Type)
            {
                default:
                    break;

                case ProgressBarType.Bar:

                    // The alternate style paints the filled portion. The base style keeps the
                    // track and the text that sits outside the fill.
                    ItemStyle inbarStyle = style.GetAlternateStyle();
                    RectangleF bounds = Bounds;
                    // Suppose the padded inner rectangle is 140 wide and the ratio is 0.3. rect2
                    // shrinks to 42 wide from the left, and inbarrect starts 42 further right with
                    // the remaining 98 of width.
                    RectangleF rect2 = bounds.DeflateRectangle(style.Padding);
                    RectangleF inbarrect = rect2;
                    float ratio = GetRatio();
                    rect2.Width = ratio * rect2.Width;
                    inbarrect.X += rect2.Width;
                    inbarrect.Width -= rect2.Width;

                    drawer.DrawRectangleShadow(style, bounds);
                    drawer.DrawRectangleBackground(style, bounds);

                    drawer.DrawRectangleBackground(inbarStyle, rect2);
                    drawer.DrawRectangleBorder(inbarStyle, rect2);

                    drawer.DrawRectangleBorder(style, bounds);

                    if (ModelElement.ValueType != ProgressBarValueType.None)
                    {
                        // The label goes in whichever part is at least half the bar. From 0.5 up
                        // it sits on the fill with the alternate text style; below that it sits in
                        // the empty remainder with the base text style.
                        if (ratio >= 0.5f)
                            drawer.DrawString(GetText(), inbarStyle.NameStyle, rect2, null);
                        else
                            drawer.DrawString(GetText(), style.NameStyle, inbarrect, null);
                    }

                    break;

                case ProgressBarType.RoundedBar:

                    ItemStyle inroundbarStyle = style.GetAlternateStyle();
                    RectangleF rrbounds = Bounds;
                    RectangleF rbrect2 = rrbounds.DeflateRectangle(style.Padding);
                    RectangleF inrbarrect = rbrect2;
                    float rb_ratio = GetRatio();
                    rbrect2.Width = GetRatio() * rbrect2.Width;
                    inrbarrect.X += rbrect2.Width;
                    inrbarrect.Width -= rbrect2.Width;

                    // The corner radius is half the element's shorter side, taken from Width and
                    // Height rather than the padded rectangle. At 150 by 40 this gives 20, so the
                    // ends are fully rounded.
                    float roundness = Math.Min(Width, Height) / 2;

                    // Two paths share the same roundness: the outer track and the filled part.
                    // This keeps the fill's left end shaped like the track.
                    GraphicsPath rr_path = DrawingUtils.GetRoundRectPath(rrbounds, roundness);
                    GraphicsPath rb_path = DrawingUtils.GetRoundRectPath(rbrect2, roundness);

                    drawer.DrawPathShadow(style, rr_path, rrbounds);
                    drawer.DrawPathBackground(style, rr_path, rrbounds);

                    drawer.DrawPathBackground(inroundbarStyle, rb_path, rbrect2);
                    drawer.DrawPathBorder(inroundbarStyle, rb_path, rbrect2);

                    drawer.DrawPathBorder(style, rr_path, rrbounds);

                    if (ModelElement.ValueType != ProgressBarValueType.None)
                    {
                        if (rb_ratio >= 0.5f)
                            drawer.DrawString(GetText(), inroundbarStyle.NameStyle, rbrect2, null);
                        else
                            drawer.DrawString(GetText(), style.NameStyle, inrbarrect, null);
                    }

                    break;

                case ProgressBarType.Slider:
                    ItemStyle insliderStyle = style.GetAlternateStyle();
                    RectangleF slbounds = Bounds;
                    RectangleF slrect2 = slbounds.DeflateRectangle(style.Padding);
                    RectangleF inslrect = slrect2;
                    float sl_ratio = GetRatio();
                    slrect2.Width = GetRatio() * slrect2.Width;
                    inslrect.X += slrect2.Width;
                    inslrect.Width -= slrect2.Width;

                    float sl_roundness = Math.Min(Width, Height) / 2;

                    GraphicsPath slr_path = DrawingUtils.GetRoundRectPath(slbounds, sl_roundness);
                    GraphicsPath sll_path = DrawingUtils.GetRoundRectPath(slrect2, sl_roundness);

                    drawer.DrawPathShadow(style, slr_path, slbounds);
                    drawer.DrawPathBackground(style, slr_path, slbounds);

                    drawer.DrawPathBackground(insliderStyle, sll_path, slrect2);
                    drawer.DrawPathBorder(insliderStyle, sll_path, slrect2);

                    drawer.DrawPathBorder(style, slr_path, slbounds);

                    // The knob is centred on the right edge of the filled part at its vertical
                    // middle. It is sized from half the filled height plus 10, so it grows with
                    // bar thickness and stands out beyond the track. Drawing it after the track
                    // border keeps it on top.
                    RectangleF sl_circle = DrawingUtils.GetCircleBounds(new PointF(slrect2.Right, slrect2.Y + slrect2.Height / 2), slrect2.Height / 2 + 10);

                    drawer.DrawEllipseShadow(insliderStyle, sl_circle);
                    drawer.DrawEllipseBackground(insliderStyle, sl_circle);
                    drawer.DrawEllipseBorder(insliderStyle, sl_circle);

                    if (ModelElement.ValueType != ProgressBarValueType.None)
                    {
                        // The label rule is the same as the plain bar: the larger of the filled
                        // and empty parts holds the text.
                        if (sl_ratio >= 0.5f)
                            drawer.DrawString(GetText(), insliderStyle.NameStyle, slrect2, null);
                        else
                            drawer.DrawString(GetText(), style.NameStyle, inslrect, null);
                    }

                    break;

                case ProgressBarType.Gauge:
                    RectangleF gaugebg = Bounds;

                    style.GetAlternateStyle();

                    GetRatio();

                    drawer.DrawEllipseShadow(style, gaugebg);

                    drawer.DrawEllipseBackground(style, gaugebg);
                    drawer.DrawEllipseBorder(style, gaugebg);

                    PointF gcenter = DrawingUtils.GetCenterOfRectangle(gaugebg);

                    // The tick ring starts 5 units inside the ellipse edge, and each tick runs 10
                    // units further inward along both axes. With a 100 by 60 element the outer
                    // radii are 45 and 25 and the inner radii are 35 and 15.
                    float radx = gaugebg.Width / 2 - 5;
                    float rady = gaugebg.Height / 2 - 5;

                    float linewidth = radx - 10;
                    float lineheight = rady - 10;

                    for (int i = 0; i < 24; i++)
                    {
                        // 24 ticks spaced 15 degrees apart; for example, i = 6 gives 90.
                        float angle = i / 24f * 360f;

                        PointF start = DrawingUtils.GetPointOnEllipseByAngle(gcenter, radx, rady, angle);

                        PointF end = DrawingUtils.GetPointOnEllipseByAngle(gcenter, linewidth, lineheight, angle);

                        drawer.DrawLine(style, start, end);
                    }

                    // The needle angle moves down by ratio times 360 from a base of 270 plus
                    // StartAngle, wrapped by %. For StartAngle 0, ratio 0 gives 270 and ratio 0.25
                    // gives 180. With C# remainder, a negative sum stays negative.
                    float gr_starta = (360 - GetRatio() * 360 - 90 + ModelElement.StartAngle) % 360;
                    // The needle tip lies on the tick ring's outer ellipse, at the angle just
                    // computed.
                    PointF vertex1 = DrawingUtils.GetPointOnEllipseByAngle(gcenter, radx, rady, gr_starta);

                    // The two base corners sit 5 units from the centre at right angles to the
                    // needle, making a thin triangle pointing at the tip.
                    PointF vertex2 = DrawingUtils.MoveFromPoint(gcenter, gr_starta - 90, 5);
                    
                    PointF vertex3 = DrawingUtils.MoveFromPoint(gcenter, gr_starta + 90, 5);

                    PointF[] path = [vertex1, vertex2, vertex3];

                    // The polygon calls take the triangle's bounding box as well as its points,
                    // for use with the shadow and fill.
                    RectangleF pathbounds = DrawingUtils.GetBoundsOfPoints(path);

                    drawer.DrawPolygonShadow(style, path, pathbounds);
                    drawer.DrawPolygonBackground(style, path, pathbounds);
                    drawer.DrawPolygonBorder(style, path, pathbounds);

                    if (ModelElement.ValueType != ProgressBarValueType.None)
                    {
                        drawer.DrawString(GetText(), style.NameStyle, gaugebg, null);
                    }

                    break;

                case ProgressBarType.Pie:
                    {
                        RectangleF gaugebgpie = Bounds;
                        ItemStyle pieStyle = style.GetAlternateStyle();
                        // The sweep grows with the ratio; 0.75 gives a 270-degree wedge starting
                        // at StartAngle.
                        float endangle = GetRatio() * 360;

                        GraphicsPath pie = ShapeLibrary.GetStablePiePath(gaugebgpie, ModelElement.StartAngle, endangle);

                        drawer.DrawEllipseShadow(style, gaugebgpie);
                        drawer.DrawEllipseBackground(style, gaugebgpie);
                        // The wedge is painted over the full ellipse background but before the
                        // ellipse border. The wedge's own border is added only when the base style
                        // has a border.
                        drawer.DrawPathBackground(pieStyle, pie, gaugebgpie);
                        drawer.DrawEllipseBorder(style, gaugebgpie);

                        if (style.Border != null)
                            drawer.DrawPathBorder(pieStyle, pie, gaugebgpie);

                        if (ModelElement.ValueType != ProgressBarValueType.None)
                        {
                            drawer.DrawString(GetText(), style.NameStyle, gaugebgpie, null);
                        }
                        break;
                    }

                case ProgressBarType.Semicircle:
                    {
                        RectangleF gaugebgpie = Bounds;
                        // Doubling the height keeps Y fixed, so the full ellipse's centre lands on
                        // the element's bottom edge. A 150 by 40 element gives a 150 by 80 ellipse
                        // rectangle.
                        gaugebgpie.Height *= 2;
                        ItemStyle pieStyle = style.GetAlternateStyle();
                        // At most 180 degrees are swept, so a ratio of 1 fills the half-disc. The
                        // background path always sweeps the full 180 from the same start.
                        float endangle = GetRatio() * 180;

                        GraphicsPath pie = ShapeLibrary.GetStablePiePath(gaugebgpie, ModelElement.StartAngle - 90, endangle);
                        GraphicsPath bg = ShapeLibrary.GetStablePiePath(gaugebgpie, ModelElement.StartAngle - 90, 180);

                        drawer.DrawPathShadow(style, bg, gaugebgpie);
                        drawer.DrawPathBackground(style, bg, gaugebgpie);
                        drawer.DrawPathBackground(pieStyle, pie, gaugebgpie);
                        drawer.DrawPathBorder(pieStyle, pie, gaugebgpie);

                        // In this layout the wedge border is always drawn, and the outline of the
                        // half-disc depends on style.Border.
                        if (style.Border != null)
                            drawer.DrawPathBorder(style, bg, gaugebgpie);

                        if (ModelElement.ValueType != ProgressBarValueType.None)
                        {
                            drawer.DrawString(GetText(), style.NameStyle, gaugebgpie, null);
                        }
                        break;
                    }

                case ProgressBarType.Arc:
                    {
                        RectangleF gaugebgpie = Bounds;
                        // Arc uses the same doubled-height rectangle and 180-degree range as
                        // Semicircle, but builds arc paths. Each path receives negative half the
                        // doubled rectangle's width as its fourth argument.
                        gaugebgpie.Height *= 2;
                        ItemStyle pieStyle = style.GetAlternateStyle();
                        float endangle = GetRatio() * 180;

                        GraphicsPath pie = ShapeLibrary.GetArcPath(gaugebgpie, ModelElement.StartAngle - 90, endangle, -gaugebgpie.Width / 2);
                        GraphicsPath bg = ShapeLibrary.GetArcPath(gaugebgpie, ModelElement.StartAngle - 90, 180, -gaugebgpie.Width / 2);

                        drawer.DrawPathShadow(style, bg, gaugebgpie);
                        drawer.DrawPathBackground(style, bg, gaugebgpie);
                        drawer.DrawPathBackground(pieStyle, pie, gaugebgpie);
                        // Here the background outline is always drawn and the filled arc's border
                        // depends on style.Border, the reverse of Semicircle.
                        drawer.DrawPathBorder(style, bg, gaugebgpie);

                        if (style.Border != null)
                            drawer.DrawPathBorder(pieStyle, pie, gaugebgpie);

                        if (ModelElement.ValueType != ProgressBarValueType.None)
                        {
                            drawer.DrawString(GetText(), style.NameStyle, gaugebgpie, null);
                        }
                        break;
                    }

                case ProgressBarType.Donut:
                    {
                        RectangleF gaugebgpie = Bounds;
                        ItemStyle pieStyle = style.GetAlternateStyle();
                        // The Donut is the full-circle form of Arc: a 360-degree background ring
                        // with a ratio-sized sweep on top, both starting at StartAngle.
                        float endangle = GetRatio() * 360;

                        GraphicsPath pie = ShapeLibrary.GetArcPath(gaugebgpie, ModelElement.StartAngle, endangle, -gaugebgpie.Width / 2);
                        GraphicsPath bg = ShapeLibrary.GetArcPath(gaugebgpie, ModelElement.StartAngle, 360, -gaugebgpie.Width / 2);

                        drawer.DrawPathShadow(style, bg, gaugebgpie);
                        drawer.DrawPathBackground(style, bg, gaugebgpie);
                        drawer.DrawPathBackground(pieStyle, pie, gaugebgpie);
                        drawer.DrawPathBorder(style, bg, gaugebgpie);

                        if (style.Border != null)
                            drawer.DrawPathBorder(pieStyle, pie, gaugebgpie);

                        if (ModelElement.ValueType != ProgressBarValueType.None)
                        {
                            drawer.DrawString(GetText(), style.NameStyle, gaugebgpie, null);
                        }
                        break;
                    }

                case ProgressBarType.FilledCircleFromCenter:
                    {
                        RectangleF FC_bg = Bounds;
                        // delta is the unfilled share: 1 at ratio 0 and 0 at ratio 1. At ratio 1
                        // the inflate amounts are zero, so the inner ellipse matches the outer
                        // one. As the ratio falls, both negative amounts grow and the inner
                        // ellipse shrinks around the centre.
                        float FC_delta = 1 - GetRatio();

                        RectangleF FC_filled = FC_bg.InflateRectangle(new SizeF(-FC_bg.Width * FC_delta, -FC_bg.Height * FC_delta));

                        ItemStyle FC_style = style.GetAlternateStyle();

                        drawer.DrawEllipseShadow(style, FC_bg);
                        drawer.DrawEllipseBackground(style, FC_bg);

                        drawer.DrawEllipseShadow(FC_style, FC_filled);
                        drawer.DrawEllipseBackground(FC_style, FC_filled);
                        drawer.DrawEllipseBorder(FC_style, FC_filled);

                        drawer.DrawEllipseBorder(style, FC_bg);

                        if (ModelElement.ValueType != ProgressBarValueType.None)
                        {
                            // The label is fitted to the inner filled ellipse, not the full
                            // bounds, so its area follows the value.
                            drawer.DrawString(GetText(), style.NameStyle, FC_filled, null);
                        }

                        break;
                    }

                case ProgressBarType.FilledRectangleFromCenter:
                    {
                        RectangleF FR_bg = Bounds;
                        float FR_delta = 1 - GetRatio();

                        // This uses the same shrink rule as the circle case, applied to
                        // rectangles.
                        RectangleF FR_filled = FR_bg.InflateRectangle(new SizeF(-FR_bg.Width * FR_delta, -FR_bg.Height * FR_delta));

                        ItemStyle FR_style = style.GetAlternateStyle();

                        drawer.DrawRectangleShadow(style, FR_bg);
                        drawer.DrawRectangleBackground(style, FR_bg);

                        drawer.DrawRectangleShadow(FR_style, FR_filled);
                        drawer.DrawRectangleBackground(FR_style, FR_filled);
                        drawer.DrawRectangleBorder(FR_style, FR_filled);

                        drawer.DrawRectangleBorder(style, FR_bg);

                        if (ModelElement.ValueType != ProgressBarValueType.None)
                        {
                            drawer.DrawString(GetText(), style.NameStyle, FR_filled, null);
                        }

                        break;
                    }

                case ProgressBarType.CustomPieces:
                    {

                        RectangleF cb_bounds = Bounds;

                        // The piece count is Maximum truncated to an int, while the filled count
                        // is Value rounded. With Maximum 5 and Value 2.6 there are 5 slots, each a
                        // fifth of the width, and cb_filled is 3. When Maximum is below 1 the
                        // count is 0 and the loop draws nothing, even though the division above
                        // yields an infinite width.
                        int cb_pieces = (int)ModelElement.Maximum;
                        int cb_filled = (int)Math.Round(ModelElement.Value);

                        float cb_piece_width = cb_bounds.Width / cb_pieces;

                        Graphic? cb_shape = ModelElement.Shape;

                        ItemStyle cb_filled_style = style.GetAlternateStyle();

                        for (int i = 0; i < cb_pieces; i++)
                        {
                            // Each slot is an equal vertical strip of the bounds, shrunk by the
                            // style padding so neighbouring pieces do not touch.
                            RectangleF cb_piece_bounds = new RectangleF(cb_bounds.X + i * cb_piece_width, cb_bounds.Y,
                                cb_piece_width, cb_bounds.Height).DeflateRectangle(style.Padding);

                            if (cb_shape != null)
                                cb_shape.Draw(drawer, param, cb_piece_bounds, this, (i <= cb_filled), false, null);
                            else if (i <= cb_filled)
                            {
                                drawer.DrawEllipseShadow(cb_filled_style, cb_piece_bounds);
                                drawer.DrawEllipseBackground(cb_filled_style, cb_piece_bounds);
                                drawer.DrawEllipseBorder(cb_filled_style, cb_piece_bounds);
                            }
                            else
                            {
                                drawer.DrawEllipseShadow(style, cb_piece_bounds);
                                drawer.DrawEllipseBackground(style, cb_piece_bounds);
                                drawer.DrawEllipseBorder(style, cb_piece_bounds);
                            }
                        }

                        break;
                    }

                case ProgressBarType.CustomHorizontalFill:

                    {
                        RectangleF cbf_bounds = Bounds;

                        Graphic? cbf_shape = ModelElement.Shape;

                        // The filled rectangle is the left part of the bounds, as wide as the
                        // ratio allows; 0.4 of 200 gives 80.
                        RectangleF cbf_filled = new RectangleF(cbf_bounds.X, cbf_bounds.Y, cbf_bounds.Width * GetRatio(), cbf_bounds.Height);

                        if (cbf_shape != null)
                        {
                            // First the whole shape is drawn in its unfilled look, then the filled
                            // look is drawn again but clipped to the filled rectangle. The fill
                            // therefore follows the shape's outline.
                            cbf_shape.Draw(drawer, param, cbf_bounds, this, false, false, null);

                            // The old clip is kept and restored afterwards. Without that, later
                            // drawing on the same Graphics would stay confined to the filled area.
                            Region old = drawer.Graphics.Clip;
                            // The rectangle is in element coordinates and goes through
                            // RectangleToScreen first, because the Graphics clip works in the
                            // drawer's coordinates.
                            drawer.Graphics.SetClip(drawer.RectangleToScreen(cbf_filled));

                            cbf_shape.Draw(drawer, param, cbf_bounds, this, true, true, null);

                            drawer.Graphics.Clip = old;
                        }
                        else
                        {
                            drawer.DrawRectangleShadow(style, cbf_bounds);
                            drawer.DrawRectangleBackground(style, cbf_bounds);
                            drawer.DrawRectangleBorder(style, cbf_bounds);

                            ItemStyle cbf_style = style.GetAlternateStyle();

                            Region old = drawer.Graphics.Clip;
                            drawer.Graphics.SetClip(drawer.RectangleToScreen(cbf_filled));

                            // Without a custom shape, the alternate style repaints the whole
                            // bounds, and the clip limits it to the filled part.
                            drawer.DrawRectangleBackground(cbf_style, cbf_bounds);
                            drawer.DrawRectangleBorder(cbf_style, cbf_bounds);

                            drawer.Graphics.Clip = old;
                        }

                        break;
                    }

                case ProgressBarType.CustomVerticalFill:

                    {
                        RectangleF cbf_bounds = Bounds;

                        Graphic? cbf_shape = ModelElement.Shape;

                        float cbf_height = cbf_bounds.Height * GetRatio();

                        // Vertical fill grows upward from the bottom edge. With height 80 and
                        // ratio 0.25, the filled strip is 20 tall and starts at Bottom minus 20.
                        RectangleF cbf_filled = new RectangleF(cbf_bounds.X, cbf_bounds.Bottom - cbf_height, cbf_bounds.Width, cbf_height);

                        if (cbf_shape != null)
                        {
                            cbf_shape.Draw(drawer, param, cbf_bounds, this, false, false, null);

                            Region old = drawer.Graphics.Clip;
                            drawer.Graphics.SetClip(drawer.RectangleToScreen(cbf_filled));

                            cbf_shape.Draw(drawer, param, cbf_bounds, this, true, true, null);

                            drawer.Graphics.Clip = old;
                        }
                        else
                        {
                            drawer.DrawRectangleShadow(style, cbf_bounds);
                            drawer.DrawRectangleBackground(style, cbf_bounds);
                            drawer.DrawRectangleBorder(style, cbf_bounds);

                            ItemStyle cbf_style = style.GetAlternateStyle();

                            Region old = drawer.Graphics.Clip;
                            drawer.Graphics.SetClip(drawer.RectangleToScreen(cbf_filled));

                            drawer.DrawRectangleBackground(cbf_style, cbf_bounds);
                            drawer.DrawRectangleBorder(cbf_style, cbf_bounds);

                            drawer.Graphics.Clip = old;
                        }

                        break;
                    }
                case ProgressBarType.CustomPieFill:
                    {
                        RectangleF cbf_bounds = Bounds;

                        Graphic? cbf_shape = ModelElement.Shape;

                        float cbf_angle = GetRatio() * 360;

                        // The pie wedge is built around the bounds' centre, sized from the larger
                        // side, and converted to screen coordinates before the path is made. This
                        // path goes straight into SetClip, with no later conversion as in the
                        // rectangle cases. The sweep is ratio times 360 from StartAngle.
                        GraphicsPath cbf_path = ShapeLibrary.GetStablePiePath(
                            drawer.RectangleToScreen(DrawingUtils.GetCircleBounds(
                            DrawingUtils.GetCenterOfRectangle(cbf_bounds),
                            Math.Max(cbf_bounds.Width, cbf_bounds.Height)
                            )), ModelElement.StartAngle, cbf_angle);

                        if (cbf_shape != null)
                        {
                            cbf_shape.Draw(drawer, param, cbf_bounds, this, false, false, null);

                            Region old = drawer.Graphics.Clip;
                            // The wedge clips the second, filled drawing of the shape, so the fill
                            // opens like a pie over the graphic.
                            drawer.Graphics.SetClip(cbf_path);

                            cbf_shape.Draw(drawer, param, cbf_bounds, this, true, true, null);

                            drawer.Graphics.Clip = old;
                        }
                        else
                        {
                            drawer.DrawRectangleShadow(style, cbf_bounds);
                            drawer.DrawRectangleBackground(style, cbf_bounds);
                            drawer.DrawRectangleBorder(style, cbf_bounds);

                            ItemStyle cbf_style = style.GetAlternateStyle();

                            Region old = drawer.Graphics.Clip;
                            drawer.Graphics.SetClip(cbf_path);

                            drawer.DrawRectangleBackground(cbf_style, cbf_bounds);
                            drawer.DrawRectangleBorder(cbf_style, cbf_bounds);

                            drawer.Graphics.Clip = old;
                        }

                        break;
                    }


            }
            
        }

        float GetRatio()
        {
            // A Maximum of zero or less gives 0. This avoids the DivideByZeroException that
            // decimal division by zero would throw.
            if (ModelElement.Maximum <= 0)
                return 0.0f;

            // The value-to-maximum ratio is worked in decimal and clamped to 0 through 1, then
            // converted to float. Value 150 of Maximum 100 gives 1, and a negative value gives 0.
            return (float)(float)Math.Min(1.0m, Math.Max(0.0m, ModelElement.Value / ModelElement.Maximum));

        }

        /// <summary>
        /// Draw paths call this only when ValueType is not None. Each format branch catches its own
        /// formatting errors and returns an empty string.
        /// </summary>
        string GetText()
        {
            try
            {
                switch (ModelElement.ValueType)
                {
                    // For Ratio, the default format "0.###" turns Value 1 and Maximum 3 into
                    // 0.333, with the decimal separator from the current culture.
                    case ProgressBarValueType.Ratio:
                        if (ModelElement.Maximum == 0)
                            return "N/A";

                        decimal rvalue;

                        try
                        {
                            // Decimal division can also throw an OverflowException for a very
                            // small Maximum; the catch below turns that into an empty label.
                            rvalue = ModelElement.Value / ModelElement.Maximum;

                            return rvalue.ToString(ModelElement.ValueFormat ?? "0.###");
                        }
                        catch
                        {
                            return "";
                        }

                    default:
                    // Percentage also serves as the fallback for any value type not listed.
                    case ProgressBarValueType.Percentage:

                        if (ModelElement.Maximum == 0)
                            return "N/A %";

                        try
                        {
                            // The "%" in the default format multiplies by 100, so 0.42 prints as
                            // 42 %.
                            decimal pvalue = ModelElement.Value / ModelElement.Maximum;

                            return pvalue.ToString(ModelElement.ValueFormat ?? "0 %");

                        }
                        catch
                        {
                            return "";
                        }

                    case ProgressBarValueType.ValueFromMaximum:
                        if (ModelElement.Maximum == 0)
                            return "N/A";

                        // For ValueFromMaximum, both numbers use their plain ToString and ignore
                        // ValueFormat; Value 3 of 10 gives 3/10.
                        return ModelElement.Value.ToString() + "/" + ModelElement.Maximum.ToString();

                    case ProgressBarValueType.Value:
                        // A user format applies only when one is set. A format that throws gives
                        // an empty label instead of failing the drawing.
                        if (!string.IsNullOrEmpty(ModelElement.ValueFormat))
                            try
                            {
                                return ModelElement.Value.ToString(ModelElement.ValueFormat);
                            }
                            catch
                            {
                                return "";
                            }
                        return ModelElement.Value.ToString();

                }
            }
            catch(Exception)
            {
                // For an error that escapes the inner handlers, a non-empty ValueFormat is marked
                // invalid through the model and the text is built again. With no format set, the
                // result is an empty string.
                if (!string.IsNullOrEmpty(ModelElement.ValueFormat))
                {
                    ModelElement.MarkValueFormatAsInvalid();
                    return GetText();
                }
            }
            return "";
        }

        public override bool CanBeObjectDroppedToThisElement(object obj, ItemGrip? overArea = null, string? name = null)
        {
            // Any Graphic is accepted whatever the current type, because dropping one on a
            // non-custom type switches the bar to CustomPieces.
            if (obj is Graphic)
                return true;

            return base.CanBeObjectDroppedToThisElement(obj, overArea, name);
        }

        public override DropElementResult DropObjectToThisElement(object obj, ItemGrip? overArea = null, string? name = null)
        {
            if (obj is Graphic gr)
            {
                // The four custom types already draw ModelElement.Shape, so only the shape needs
                // to change.
                if (ModelElement.Type == ProgressBarType.CustomHorizontalFill ||
                    ModelElement.Type == ProgressBarType.CustomPieces ||
                    ModelElement.Type == ProgressBarType.CustomPieFill ||
                    ModelElement.Type == ProgressBarType.CustomVerticalFill)
                {
                    // The command runs here before the result is returned, and the result carries
                    // the same command object.
                    SetCustomShapeCommand cmd_shape = new SetCustomShapeCommand(ModelElement, gr);

                    cmd_shape.Execute();

                    return new DropElementResult(cmd_shape);
                }
                else
                {
                    // For other types, setting the shape and switching to CustomPieces are wrapped
                    // in one named command, executed, and returned as a single result.
                    Command cmd = new CombinedCommand("SetProgressBarCustomShape",
                        new SetCustomShapeCommand(ModelElement, gr),
                        new SetProgressBarTypeCommand(ModelElement, ProgressBarType.CustomPieces)
                        );

                    cmd.Execute();

                    return new DropElementResult(cmd);
                }
            }

            // Objects that are not Graphics go to the base element's drop handling.
            return base.DropObjectToThisElement(obj, overArea, name);
        }

    }
}
