/*
 * Draws a circular data chart (pie, semicircle, donut, arc or arrowed cycle) for a diagram
 * element, and works out each item's clickable outline, label position and label anchor. The
 * layout pass (CalculatePieChartLayout) and the drawing pass (DrawElement) repeat the same
 * geometry. Each series becomes one concentric ring, stepping inward by a fixed fraction of the
 * outer size, and each item gets a sweep angle proportional to its absolute value. Layout rebuilds
 * pieAnchorPoints keyed by item Uid, and DrawElement hands that dictionary to DrawLabels, so drawn
 * labels use the anchors from the most recent layout pass.
 */
using GarreTix.Common;
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Labels;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.GraphicsAdapters;
using ElleRen.Core.Layouts;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.Localization;
using ElleRen.ProjectXml;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.Infographic;

[Serializable]
public class ConcreteCircularChart : ConcreteLabeledChart<CircularChart>, IElementWithOptionalLabels
{
    /// <summary>
    /// Edge points of each slice's middle angle, keyed by item Uid. Uids must be unique across all
    /// series, because Dictionary.Add throws on a repeated key.
    /// </summary>
    private Dictionary<string, PointF> pieAnchorPoints = [];

    public ConcreteCircularChart(CircularChart item)
        : base(item)
    {
    }

    public ConcreteCircularChart(CircularChart item, RectangleF bounds)
        : base(item, bounds)
    {
    }

    protected ConcreteCircularChart()
        : base()
    {
    }

    /// <summary>
    /// Semicircle and Arc charts only fill the upper half of their ellipse, so their default box is
    /// half as tall. A missing ModelElement falls back to the square box.
    /// </summary>
    public override RectangleF GetDefaultBounds()
    {
        if (ModelElement is not null)
        {
            if (ModelElement.ChartType == CircularChartType.Semicircle || ModelElement.ChartType == CircularChartType.Arc)
            {
                return new RectangleF(0, 0, 200, 100);
            }
        }

        return new RectangleF(0, 0, 200, 200);
    }

    protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
    {
        ItemStyle style = param.GetStyle(Style);
        RectangleF bounds = Bounds;
        DataSummary? data = ModelElement.Data;
        if (data is not null && data.Series.Count > 0)
        {
            int itemCount = data.MaxItemCount();
            // One automatic style per item position, sized by the longest series so that
            // autoStyles[i] exists for every item of every series.
            List<ItemStyle> autoStyles = style.GetColorCodeStyles(itemCount);

            RectangleF pieRectangle = bounds;
            float startAngle;
            float sweepAngle;
            // Angles are in degrees, clockwise in GDI+, so a 180° start with a 180° sweep covers
            // the top half. Doubling the height puts the ellipse centre on the bottom edge of
            // bounds, and only the upper half shows inside the element.
            if (ModelElement.ChartType == CircularChartType.Semicircle || ModelElement.ChartType == CircularChartType.Arc)
            {
                startAngle = 180;
                sweepAngle = 180;

                pieRectangle.Height *= 2;
            }
            else
            {
                startAngle = 0;
                sweepAngle = 360;
            }

            int numSeries = data.Series.Count;
            // Donut, Arc and ArrowedCycle reserve one extra ring slot that stays empty, which
            // leaves a hollow centre. For example, two donut series give numSeries 3.
            if (ModelElement.ChartType == CircularChartType.Donut
               || ModelElement.ChartType == CircularChartType.Arc
               || ModelElement.ChartType == CircularChartType.ArrowedCycle)
            {
                numSeries += 1;
            }

            RectangleF seriesRectangle = pieRectangle;
            // Each ring step is one numSeries-th of the outer size, e.g. -200/3 ≈ -66.7 for a
            // 200-wide donut with two series. The sign is negative so that passing it to
            // InflateRectangle moves inward.
            float incrementWidth = -pieRectangle.Width * (1.0f / numSeries);
            float incrementHeight = -pieRectangle.Height * (1.0f / numSeries);

            if (ModelElement.ChartType == CircularChartType.Donut
                || ModelElement.ChartType == CircularChartType.ArrowedCycle)
            {
                // The path holds the outer and inner ellipse. Under GraphicsPath's default
                // alternate fill mode the inner one becomes a hole, so the shadow is ring-shaped.
                GraphicsPath path = new GraphicsPath();
                path.AddEllipse(bounds);
                RectangleF innerCircle = DrawingUtils.InflateRectangle(seriesRectangle, new SizeF(incrementWidth, incrementHeight));
                path.AddEllipse(innerCircle);
                drawer.DrawPathShadow(style, path, bounds);
            }
            else if (ModelElement.ChartType == CircularChartType.Semicircle)
            {
                GraphicsPath path = ShapeLibrary.GetPiePath(pieRectangle, 180, 180);
                drawer.DrawPathShadow(style, path, bounds);
            }
            else if (ModelElement.ChartType == CircularChartType.Arc)
            {
                GraphicsPath path = ShapeLibrary.GetArcPath(pieRectangle, 180, 180, incrementWidth);
                drawer.DrawPathShadow(style, path, bounds);
            }
            else
            {
                drawer.DrawEllipseShadow(style, bounds);
            }

            // The last series is the innermost ring. For Pie and Semicircle it is drawn as wedges
            // reaching the centre, while outer series are drawn as ring segments.
            DataSummarySeries lastSeries = data.Series.LastOrDefault();
            foreach (DataSummarySeries series in data.Series)
            {
                float currentAngle = startAngle;
                decimal sum = series.SumAbsoluteValues();

                bool isLastSeries = lastSeries == series;

                for (int i = 0; i < series.Items.Count; i++)
                {
                    DataSummaryItem summaryItem = series.Items[i];
                    // A zero sum (no items with a non-zero value) splits the sweep equally and
                    // avoids dividing by zero. Otherwise, for values 1 and -3 in a full circle,
                    // the sum of absolutes is 4 and the sweeps are 90° and 270°.
                    float sweep = sum == 0
                        ? (1.0f / series.Items.Count) * sweepAngle
                        : (float)Math.Abs(summaryItem.Value) / (float)sum * sweepAngle;

                    // Items with a default style take their colour by position. The chosen style
                    // is written back to the item, so later code sees the colour actually drawn.
                    ItemStyle itemStyle = summaryItem.HasDefaultStyle ? autoStyles[i] : summaryItem.Style;
                    summaryItem.SetStyleByContainer(itemStyle);

                    // Which shape a slice gets depends on chart type and ring. The innermost pie
                    // or semicircle ring gets wedges, other rings of those types and all Donut and
                    // Arc rings get arc segments, and ArrowedCycle gets arrow-tipped arcs.
                    if ((ModelElement.ChartType == CircularChartType.Pie || ModelElement.ChartType == CircularChartType.Semicircle)
                        && isLastSeries)
                    {
                        GraphicsPath piePath = ShapeLibrary.GetStablePiePath(seriesRectangle, currentAngle, sweep);
                        drawer.DrawPathBackground(itemStyle, piePath, seriesRectangle);
                        if (itemStyle.Border is not null)
                        {
                            drawer.DrawPathBorder(itemStyle, piePath, seriesRectangle);
                        }
                    }
                    else if (ModelElement.ChartType == CircularChartType.Semicircle
                        || ModelElement.ChartType == CircularChartType.Pie
                        || ModelElement.ChartType == CircularChartType.Donut
                        || ModelElement.ChartType == CircularChartType.Arc)
                    {
                        GraphicsPath arcPath = ShapeLibrary.GetArcPath(seriesRectangle, currentAngle, sweep, incrementWidth);
                        drawer.DrawPathBackground(itemStyle, arcPath, seriesRectangle);
                        if (itemStyle.Border is not null)
                        {
                            drawer.DrawPathBorder(itemStyle, arcPath, seriesRectangle);
                        }
                    }
                    else if (ModelElement.ChartType == CircularChartType.ArrowedCycle)
                    {
                        GraphicsPath arrowedArc = ShapeLibrary.GetArrowedArcPath(seriesRectangle, currentAngle, sweep, 10, incrementWidth);
                        drawer.DrawPathBackground(itemStyle, arrowedArc, seriesRectangle);
                        if (itemStyle.Border is not null)
                        {
                            drawer.DrawPathBorder(itemStyle, arrowedArc, seriesRectangle);
                        }
                    }

                    // Slices of one series follow each other around the circle, starting again at
                    // startAngle for the next ring.
                    currentAngle += sweep;
                }

                // Moves to the next ring inward. After the loop, seriesRectangle is the rectangle
                // just inside the innermost series, which the donut and cycle borders below rely
                // on.
                seriesRectangle = DrawingUtils.InflateRectangle(seriesRectangle, new SizeF(incrementWidth, incrementHeight));
            }

            // Outlines are drawn after all slices so that slice fills do not cover them.
            if (ModelElement.ChartType == CircularChartType.Arc)
            {
                GraphicsPath path = ShapeLibrary.GetArcPath(pieRectangle, 180, 180, incrementWidth);
                drawer.DrawPathBorder(style, path, pieRectangle);
            }
            else if (ModelElement.ChartType == CircularChartType.Donut)
            {
                // Outlines the hollow centre. The outer edge is drawn further down for all
                // full-circle types.
                drawer.DrawEllipseBorder(style, seriesRectangle);
            }
            else if (ModelElement.ChartType == CircularChartType.Semicircle)
            {
                GraphicsPath path = ShapeLibrary.GetPiePath(pieRectangle, 180, 180);
                drawer.DrawPathBorder(style, path, pieRectangle);
            }
            else if (ModelElement.ChartType == CircularChartType.ArrowedCycle)
            {
                drawer.DrawEllipseBorder(style, seriesRectangle);
            }
        }
        else
        {
            // Without data or series, the chart is just a shadowed, filled ellipse over the whole
            // bounds.
            drawer.DrawEllipseShadow(style, bounds);
            drawer.DrawEllipseBackground(style, bounds);
        }

        // Drawn even when there is no data, giving full-circle charts their outer rim.
        if (ModelElement.ChartType == CircularChartType.Pie
            || ModelElement.ChartType == CircularChartType.Donut
            || ModelElement.ChartType == CircularChartType.ArrowedCycle)
        {
            drawer.DrawEllipseBorder(style, bounds);
        }

        // data may be null here, and anchors come from the last layout pass.
        DrawLabels(drawer, style, data, pieAnchorPoints);
    }

    /// <summary>
    /// Runs the base layout first and then the chart geometry. The base result is returned
    /// unchanged.
    /// </summary>
    protected override LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer drawer)
    {
        LayoutCalculationInfo layoutInfo = base.CalculateLayoutInternal(drawer);

        CalculatePieChartLayout(drawer);

        return layoutInfo;
    }

    /// <summary>
    /// Mirrors DrawElement's ring and sweep geometry, but instead of drawing it configures each
    /// item's field as a selectable shape and places its label. It also records label anchor points
    /// for DrawElement.
    /// </summary>
    private void CalculatePieChartLayout(DiagramDrawer drawer)
    {
        DataSummary? data = ModelElement.Data;
        // A working copy of ChartLabels is passed to CalculateLabel for each item and finally to
        // ProcessRemainingLabels. Because it is a copy, changes to it leave ChartLabels itself
        // unchanged.
        Dictionary<string, ChartLabel> notReferencedLabels = new Dictionary<string, ChartLabel>(ChartLabels);

        // Cleared first so that items removed since the last pass leave no stale anchors, and so
        // that Add below does not hit keys from that pass.
        pieAnchorPoints.Clear();

        if (data is not null && data.Series.Count > 0)
        {
            RectangleF pieRectangle = Bounds;
            float startAngle;
            float sweepAngle;
            if (ModelElement.ChartType == CircularChartType.Semicircle || ModelElement.ChartType == CircularChartType.Arc)
            {
                startAngle = 180;
                sweepAngle = 180;

                pieRectangle.Height *= 2;
            }
            else
            {
                startAngle = 0;
                sweepAngle = 360;
            }

            int numSeries = data.Series.Count;
            if (ModelElement.ChartType == CircularChartType.Donut
                || ModelElement.ChartType == CircularChartType.Arc
                || ModelElement.ChartType == CircularChartType.ArrowedCycle)
            {
                numSeries += 1;
            }

            RectangleF seriesRectangle = pieRectangle;
            float incrementWidth = -pieRectangle.Width * (1.0f / numSeries);
            float incrementHeight = -pieRectangle.Height * (1.0f / numSeries);

            // The centre and both ellipses come from the outer rectangle, so labels and anchors
            // for inner rings are also placed around the outer edge.
            PointF pieCenter = DrawingUtils.GetCenterOfRectangle(seriesRectangle);

            // Both values are used as the two half-axes for CalculateEllipsePoint. The label
            // ellipse is 50 larger on each half-axis than the outer ring, and the anchor ellipse
            // matches the ring.
            PointF labelCenter = new PointF(seriesRectangle.Width / 2 + 50, seriesRectangle.Height / 2 + 50);
            PointF anchorCenter = new PointF(seriesRectangle.Width / 2, seriesRectangle.Height / 2);

            DataSummarySeries lastSeries = data.Series.LastOrDefault();
            foreach (DataSummarySeries series in data.Series)
            {
                bool isLastSeries = lastSeries == series;

                float currentAngle = startAngle;
                decimal sum = series.SumAbsoluteValues();

                foreach (DataSummaryItem summaryItem in series.Items)
                {
                    // Must stay identical to the sweep in DrawElement, otherwise outlines, labels
                    // and drawn slices drift apart.
                    float sweep = sum == 0
                        ? (1.0f / series.Items.Count) * sweepAngle
                        : (float)Math.Abs(summaryItem.Value) / (float) sum * sweepAngle;

                    // Same shape choice as DrawElement. Donut and Arc rings, and outer pie or
                    // semicircle rings, fall into the arc case.
                    GraphicsPath arcPath;
                    if ((ModelElement.ChartType == CircularChartType.Pie || ModelElement.ChartType == CircularChartType.Semicircle)
                        && isLastSeries)
                    {
                        arcPath = ShapeLibrary.GetStablePiePath(seriesRectangle, currentAngle, sweep);
                    }
                    else if (ModelElement.ChartType == CircularChartType.ArrowedCycle)
                    {
                        arcPath = ShapeLibrary.GetArrowedArcPath(seriesRectangle, currentAngle, sweep, 10, incrementWidth);
                    }
                    else
                    {
                        arcPath = ShapeLibrary.GetArcPath(seriesRectangle, currentAngle, sweep, incrementWidth);
                    }

                    // The field's outline is the slice path itself, so selection follows the slice
                    // shape rather than the ring's bounding box.
                    ConcreteField concreteField = ConfirmField(summaryItem);
                    concreteField.Bounds = seriesRectangle;
                    concreteField.TextBounds = arcPath.GetBounds();
                    concreteField.ExactOutline = arcPath;
                    concreteField.IsSelectable = true;

                    // The middle angle of the slice, e.g. start 90° with sweep 60° gives 120°,
                    // which is used to place both the label and its anchor.
                    float center = currentAngle + sweep / 2;

                    PointF labelPoint = DrawingUtils.CalculateEllipsePoint(pieCenter.X, pieCenter.Y, center, labelCenter.X, labelCenter.Y);

                    CalculateLabel(drawer, summaryItem, notReferencedLabels, labelPoint, sum);

                    PointF anchorPoint = DrawingUtils.CalculateEllipsePoint(pieCenter.X, pieCenter.Y, center, anchorCenter.X, anchorCenter.Y);
                    pieAnchorPoints.Add(summaryItem.Uid, anchorPoint);

                    currentAngle += sweep;
                }

                seriesRectangle = DrawingUtils.InflateRectangle(seriesRectangle, new SizeF(incrementWidth, incrementHeight));
            }
        }

        // Called after every item has gone through CalculateLabel, and also when there is no data.
        ProcessRemainingLabels(notReferencedLabels);
    }

    public override void LoadItemDetails(SimXmlReader reader, XElement elem)
    {
    }

    public override void SaveDetails(SimXmlWriter writer)
    {
        base.SaveDetails(writer);
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
        base.SetDetailsFromXElement(reader, elem);
    }

    public override DiagramNavigableField GetNameField()
    {
        return null!;
    }

    public override DiagramNavigableField GetDefaultField()
    {
        return null!;
    }
}
