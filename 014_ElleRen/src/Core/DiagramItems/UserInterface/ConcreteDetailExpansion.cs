/*
 * Draws a relation as a three-dimensional funnel joining the bounds of the source item to the
 * bounds of the target item. It uses four four-sided faces, one for each edge: left, right, top
 * and bottom. CalculateLayoutInternal rebuilds the bounds, the corner arrays and the matching
 * ConcurrencyPath objects. DrawElement fills and outlines the faces in an order chosen by where
 * the source sits relative to the target, with the target rectangle clipped out.
 * ContainsPointOnBackgroundInternal counts a point inside any face as a hit. When an end has no
 * item, a 2×2 rectangle centred on the relation's start or end point takes its place.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Linq;

using GarreTix.Common.Geometry;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.DiagramRendering.Grips;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using SI = global::ElleRen;

namespace ElleRen.Core.DiagramItems.UserInterface;

[Serializable()]
public class ConcreteDetailExpansion : ConcreteRelation<DetailExpansion>
{
    public override bool IsRotationSupported => false;

    /// <summary>
    /// Recomputed on each layout pass and not serialized. Until a layout pass runs after loading,
    /// these fields hold default values.
    /// </summary>
    [NonSerialized()]
    private RectangleF fromItemBounds;

    [NonSerialized()]
    private RectangleF toItemBounds;

    /// <summary>
    /// Each side array is a closed polygon of five points: the two corners of that edge on the
    /// source rectangle, the two corners of the same edge on the target rectangle in reverse order,
    /// and then the first point again.
    /// </summary>
    [NonSerialized()]
    private PointF[] leftSide;

    [NonSerialized()]
    private PointF[] rightSide;

    [NonSerialized()]
    private PointF[] topSide;

    [NonSerialized()]
    private PointF[] bottomSide;

    /// <summary>
    /// Path copies of the four face polygons, used for hit testing. DrawElement and
    /// ContainsPointOnBackgroundInternal both check them for null before use.
    /// </summary>
    [NonSerialized()]
    private ConcurrencyPath leftSidePath = new ConcurrencyPath();
    [NonSerialized()]
    private ConcurrencyPath rightSidePath = new ConcurrencyPath();
    [NonSerialized()]
    private ConcurrencyPath topSidePath = new ConcurrencyPath();
    [NonSerialized()]
    private ConcurrencyPath bottomSidePath = new ConcurrencyPath();

    /// <exclude/> <summary>Protected constructor that requires all objects derived from
    /// ConcreteDiagramElement to have a custom deserialization constructor.
    /// </summary>
    protected ConcreteDetailExpansion()
    { }

    /// <include type='class' file='Doc/DiagramObjectsStd.xml' path='Object/Constructor/Standard[@For="ConcreteDetailExpansion"]'/>
    public ConcreteDetailExpansion(DetailExpansion item)
        : base(item)
    { }

    protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
    {
        var style = param.GetStyle(Style);

        // The selection is drawn first, so the faces are painted over it.
        DrawSelection(drawer, param);

        if (leftSidePath != null && rightSidePath != null && topSidePath != null && bottomSidePath != null)
        {
            // The brushes are partly transparent and give a light and shade effect: the left face
            // is translucent white (alpha 100), the top is lighter white (120), the right is
            // translucent black (60) and the bottom is darker black (80).
            using (var backBrush = new SolidBrush(Color.FromArgb(100, Color.White)))
            using (var frontBrush = new SolidBrush(Color.FromArgb(60, Color.Black)))
            using (var topBrush = new SolidBrush(Color.FromArgb(120, Color.White)))
            using (var bottomBrush = new SolidBrush(Color.FromArgb(80, Color.Black)))
            {
                var clip = drawer.Graphics.Clip;
                // The target item's rectangle is excluded from the clip region, so the faces never
                // paint over the target. The saved clip is put back after all faces are drawn.
                drawer.Graphics.SetClip(drawer.RectangleToScreen(toItemBounds), CombineMode.Exclude);

                var pen = style.Border.BorderPen;

                // Faces drawn later cover earlier ones. When the source is left of and above the
                // target, right and bottom are drawn first and left and top last. Equal
                // coordinates count as "not less", so a source exactly level with the target uses
                // a later branch.
                if (fromItemBounds.X < toItemBounds.X && fromItemBounds.Y < toItemBounds.Y)
                {
                    drawer.FillPolygon(frontBrush, rightSide);
                    drawer.DrawPolygon(pen, rightSide);

                    drawer.FillPolygon(bottomBrush, bottomSide);
                    drawer.DrawPolygon(pen, bottomSide);

                    drawer.FillPolygon(backBrush, leftSide);
                    drawer.DrawPolygon(pen, leftSide);

                    drawer.FillPolygon(topBrush, topSide);
                    drawer.DrawPolygon(pen, topSide);
                }
                else if (fromItemBounds.X < toItemBounds.X)
                {
                    drawer.FillPolygon(frontBrush, rightSide);
                    drawer.DrawPolygon(pen, rightSide);

                    drawer.FillPolygon(topBrush, topSide);
                    drawer.DrawPolygon(pen, topSide);

                    drawer.FillPolygon(bottomBrush, bottomSide);
                    drawer.DrawPolygon(pen, bottomSide);

                    drawer.FillPolygon(backBrush, leftSide);
                    drawer.DrawPolygon(pen, leftSide);
                }
                else if (fromItemBounds.Y < toItemBounds.Y)
                {
                    drawer.FillPolygon(backBrush, leftSide);
                    drawer.DrawPolygon(pen, leftSide);

                    drawer.FillPolygon(bottomBrush, bottomSide);
                    drawer.DrawPolygon(pen, bottomSide);

                    drawer.FillPolygon(frontBrush, rightSide);
                    drawer.DrawPolygon(pen, rightSide);

                    drawer.FillPolygon(topBrush, topSide);
                    drawer.DrawPolygon(pen, topSide);
                }
                else
                {
                    drawer.FillPolygon(backBrush, leftSide);
                    drawer.DrawPolygon(pen, leftSide);

                    drawer.FillPolygon(topBrush, topSide);
                    drawer.DrawPolygon(pen, topSide);

                    drawer.FillPolygon(frontBrush, rightSide);
                    drawer.DrawPolygon(pen, rightSide);

                    drawer.FillPolygon(bottomBrush, bottomSide);
                    drawer.DrawPolygon(pen, bottomSide);
                }

                drawer.Graphics.Clip = clip;
            }
        }

        // The relationship texts are drawn after the faces, so they stay on top.
        DrawRelationshipTexts(drawer, param, "", true);
    }

    public override void RefreshLayout()
    {
        // Runs the layout with the shared DiagramDrawer.MeasureDrawer and throws away the returned
        // info, so only the stored bounds, arrays and paths change.
        CalculateLayoutInternal(DiagramDrawer.MeasureDrawer);
    }

    /// <include type='class' file='Doc/DiagramObjectsStd.xml' path='Object/CalculateLayoutInternal'/>
    protected override LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer drawer)
    {
        LayoutCalculationInfo lci = base.CalculateLayoutInternal(drawer);

        if (FromItem != null)
        {
            fromItemBounds = FromItem.Bounds;
        }
        else
        {
            // With no source item, the start point stands in as a 2×2 box. Example: startPoint
            // (50,30) gives (49,29,2,2).
            fromItemBounds = new RectangleF(startPoint.X - 1, startPoint.Y - 1, 2, 2);
        }

        if (ToItem != null)
        {
            toItemBounds = ToItem.Bounds;
        }
        else
        {
            toItemBounds = new RectangleF(endPoint.X - 1, endPoint.Y - 1, 2, 2);
        }

        // The points go along the source edge from top to bottom, then back along the target edge
        // from bottom to top. This order keeps the four-sided shape from crossing itself.
        leftSide = new PointF[] {new PointF(fromItemBounds.X, fromItemBounds.Y),
                                 new PointF(fromItemBounds.X, fromItemBounds.Bottom),
                                 new PointF(toItemBounds.X, toItemBounds.Bottom),
                                 new PointF(toItemBounds.X, toItemBounds.Y),
                                 new PointF(fromItemBounds.X, fromItemBounds.Y)};

        rightSide = new PointF[] {new PointF(fromItemBounds.Right, fromItemBounds.Y),
                                  new PointF(fromItemBounds.Right, fromItemBounds.Bottom),
                                  new PointF(toItemBounds.Right, toItemBounds.Bottom),
                                  new PointF(toItemBounds.Right, toItemBounds.Y),
                                  new PointF(fromItemBounds.Right, fromItemBounds.Y)};

        topSide = new PointF[] {new PointF(fromItemBounds.X, fromItemBounds.Y),
                                new PointF(fromItemBounds.Right, fromItemBounds.Y),
                                new PointF(toItemBounds.Right, toItemBounds.Y),
                                new PointF(toItemBounds.X, toItemBounds.Y),
                                new PointF(fromItemBounds.X, fromItemBounds.Y)};

        bottomSide = new PointF[] {new PointF(fromItemBounds.X, fromItemBounds.Bottom),
                                   new PointF(fromItemBounds.Right, fromItemBounds.Bottom),
                                   new PointF(toItemBounds.Right, toItemBounds.Bottom),
                                   new PointF(toItemBounds.X, toItemBounds.Bottom),
                                   new PointF(fromItemBounds.X, fromItemBounds.Bottom)};

        // Each face gets its own new GraphicsPath built from the matching array, so the hit-test
        // shapes always match the drawn polygons.
        GraphicsPath path = new GraphicsPath();
        path.AddPolygon(leftSide);
        leftSidePath.Path = path;

        path = new GraphicsPath();
        path.AddPolygon(rightSide);
        rightSidePath.Path = path;

        path = new GraphicsPath();
        path.AddPolygon(topSide);
        topSidePath.Path = path;

        path = new GraphicsPath();
        path.AddPolygon(bottomSide);
        bottomSidePath.Path = path;

        return lci;
    }

    public override string GetRelationText()
    {
        // This relation shows no relation text.
        return "";
    }


    /// <include type='class' file='Doc/FileProcessingFunctions.xml' path='Object[@For="Set"]'/>
    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }

    /// <include type='class' file='Doc/DiagramObjectsStd.xml' path='Object/Location/GetFieldAtNormalized' />
    protected override DiagramNavigableField GetFieldAtNormalized(Point location)
    {
        // Only the name area is a navigable field. Any other point returns null.
        if (NameBounds.Contains(location))
        {
            return new DiagramNavigableField(this, null, "Name", Name,
                Rectangle.Round(NameBounds));
        }

        return null;
    }

    protected override bool ContainsPointInternal(Point point, bool ignoreLabels)
    {
        return base.ContainsPointInternal(point, ignoreLabels);
    }

    protected override bool ContainsPointOnBackgroundInternal(Point point)
    {
        // A point inside any of the four faces counts as a background hit before the base check
        // runs, so clicks anywhere on the funnel select the relation.
        if (leftSidePath != null && leftSidePath.IsVisible(point))
        {
            return true;
        }

        if (rightSidePath != null && rightSidePath.IsVisible(point))
        {
            return true;
        }

        if (topSidePath != null && topSidePath.IsVisible(point))
        {
            return true;
        }

        if (bottomSidePath != null && bottomSidePath.IsVisible(point))
        {
            return true;
        }

        return base.ContainsPointOnBackgroundInternal(point);
    }
}
