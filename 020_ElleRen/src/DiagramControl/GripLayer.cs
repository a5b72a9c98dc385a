/*
 * Computes, paints and hit-tests the handles shown around the selected diagram element, and tracks
 * which handle the pointer hovers over and which one is selected. CalculateSizeGrips rebuilds the
 * definedGrips list in screen coordinates, either on each paint through DrawSizeGrips or through
 * Update, which copies the zoom, DPI and draw area of the last paint's drawer. GetGripTypeAt
 * searches that same list, so hover and selection results always reflect the most recent
 * calculation. SetHoverGrip and SetSelectedGrip store their results in properties that raise
 * change events only when the value differs, and GetCursorForGrip maps a grip type to a cursor.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

using ElleRen.Core;
using ElleRen.Core.Projecting;
using ElleRen.Core.Diagramming;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Utils;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Common;
using ElleRen.Core.DiagramItems.Drawing;
using ElleRen.Core.DiagramRendering.Grips;

namespace ElleRen.DiagramControl
{
    /// <summary>
    /// Holds the selection's own handles for one CanvasProcessor, whose Selection, HoverElement,
    /// settings and LockedPositions flag it reads.
    /// </summary>
    public class GripLayer
    {
        /// <summary>
        /// Set once by the constructor and never reassigned here; every selection and hover lookup
        /// goes through it.
        /// </summary>
        private CanvasProcessor owner;
        public CanvasProcessor Owner
        {
            get { return this.owner; }
        }

        public DiagramSelectionController Selection 
        {
            get { return owner.Selection; } 
        }

        /// <summary>
        /// Screen-space grips from the last calculation, cleared and refilled by
        /// CalculateSizeGrips. Their order matters, because hit-testing returns the first
        /// definition whose bounds contain the point.
        /// </summary>
        private List<GripDefinition> definedGrips = new List<GripDefinition>();

        /// <summary>
        /// Shared by both change events; the arguments are always EventArgs.Empty, so handlers read
        /// the new value from the property.
        /// </summary>
        public delegate void GripChangedEventHandler(object sender, EventArgs e);

        /// <summary>
        /// AsReadOnly wraps the live list rather than copying it, so callers see later
        /// recalculations through the same wrapper.
        /// </summary>
        public ReadOnlyCollection<GripDefinition> DefinedGrips
        {
            get { return definedGrips.AsReadOnly(); }
        }

        /// <summary>
        /// Starts as NoneGrip rather than null, so readers can check its Type without a null test.
        /// </summary>
        private ItemGrip hoverGrip = ItemGrip.NoneGrip;
        public ItemGrip HoverGrip
        {
            get { return this.hoverGrip; }
            set 
            {
                // Only a real change raises HoverGripChanged, so repeated mouse moves over the
                // same grip do not re-notify listeners.
                if (this.hoverGrip != value)
                {
                    this.hoverGrip = value;
                    this.OnHoverGripChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Grip chosen by SetSelectedGrip; like the hover grip it starts as NoneGrip.
        /// </summary>
        private ItemGrip selectedGrip = ItemGrip.NoneGrip;
        public ItemGrip SelectedGrip
        {
            get { return this.selectedGrip; }
            set
            {
                // Same change-only rule as HoverGrip: assigning the current value raises no event.
                if (this.selectedGrip != value)
                {
                    this.selectedGrip = value;
                    this.OnSelectedGripChanged(EventArgs.Empty);
                }
            }
        }

        public event GripChangedEventHandler SelectedGripChanged;
        /// <summary>
        /// Raised from the SelectedGrip setter after the field has already been updated.
        /// </summary>
        protected virtual void OnSelectedGripChanged(EventArgs e)
        {
            if (this.SelectedGripChanged != null)
                this.SelectedGripChanged(this, e);
        }

        public event GripChangedEventHandler HoverGripChanged;
        /// <summary>
        /// Raised from the HoverGrip setter after the field has already been updated.
        /// </summary>
        protected virtual void OnHoverGripChanged(EventArgs e)
        {
            if (this.HoverGripChanged != null)
                this.HoverGripChanged(this, e);
        }

        /// <summary>
        /// Grips stay empty until the first DrawSizeGrips or Update call fills them.
        /// </summary>
        public GripLayer(CanvasProcessor owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// The drawer of the control's last paint.
        /// </summary>
        public DiagramDrawer Drawer { get; set; }

        /// <summary>
        /// Draws the grips in the application's look.
        /// </summary>
        public IGripRenderer Renderer { get; set; }

        /// <summary>
        /// Set while the selected grip may move the selected element's rotation center.
        /// </summary>
        public bool AllowChangeRotationCenter { get; set; }

        /// <summary>
        /// True for a grip of this layer (the selection's own handles), not one of an element.
        /// </summary>
        public bool IsTopLevelGrip(ItemGrip grip)
        {
            // A null grip returns false instead of being compared. Element-owned grips found by
            // SetHoverGrip are not in definedGrips, so they also return false.
            return grip != null && this.definedGrips.Any(x => x.Grip == grip);
        }


        /// <summary>
        /// Recomputes the grips from the drawer of this paint before drawing them, so the painted
        /// handles and later hit-tests share one layout. With nothing selected it returns early and
        /// leaves the previous definitions in place.
        /// </summary>
        public void DrawSizeGrips(PaintEventArgs e, DiagramDrawer drawer)
        {
            if (this.Selection.ElementCount == 0)
                return;

            Graphics g = e.Graphics;

            this.CalculateSizeGrips(drawer);

            // The wide translucent white halo is drawn first and the thin dark-blue outline last,
            // around the fill, so each handle keeps a visible edge on both light and dark content.
            using (Pen borderPen = new Pen(Color.DarkBlue, 1))
            using (Pen borderHaloPen = new Pen(Color.FromArgb(200, Color.White), 3))
            {
                foreach (GripDefinition def in this.definedGrips)
                {
                    // When a renderer is set, it draws every grip and the built-in shapes below
                    // are skipped for that grip.
                    if (this.Renderer != null)
                    {
                        DrawWithRenderer(g, def);
                        continue;
                    }
                    // The gradient is built from each grip's own bounds, so it runs top to bottom
                    // within that handle.
                    using (Brush gradientBrush = new LinearGradientBrush(def.Bounds, Color.FromArgb(180, Color.White), Color.FromArgb(100, Color.DodgerBlue), LinearGradientMode.Vertical))
                    {
                        // Rotation and resize-to-parent grips share the same icon shape; only
                        // their grip type tells them apart.
                        if (def.Grip.Type == GripType.RotationAngle || def.Grip.Type == GripType.ResizeToParent)
                        {
                            GraphicsPath path = Shapes.GetRotateIconShape(def.Bounds);
                            g.DrawPath(borderHaloPen, path);
                            g.FillPath(gradientBrush, path);
                            g.DrawPath(borderPen, path);

                            // The path is disposed by hand because it is not in a using block;
                            // only the brushes and pens are.
                            path.Dispose();
                        }
                        else if (def.Grip.Type == GripType.MoveGrip)
                        {
                            PointF[] points = Shapes.GetMoveIconPoints(def.Bounds);

                            g.DrawPolygon(borderHaloPen, points);
                            g.FillPolygon(gradientBrush, points);
                            g.DrawPolygon(borderPen, points);
                        }
                        else if (def.Grip.Type == GripType.FieldSize)
                        {
                            DrawFieldGrip(g, def.Bounds);
                        }
                        else
                        {
                            // Plain resize, point and control grips fall through to this branch
                            // and are drawn as small rounded rectangles.
                            DrawingUtils.DrawRoundRectangle(g, borderHaloPen, def.Bounds, 2);
                            DrawingUtils.FillRoundRectangle(g, gradientBrush, def.Bounds, 2);
                            DrawingUtils.DrawRoundRectangle(g, borderPen, def.Bounds, 2);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors the type branches of DrawSizeGrips, but passes a hover flag so the renderer can
        /// highlight the grip under the pointer.
        /// </summary>
        private void DrawWithRenderer(Graphics g, GripDefinition def)
        {
            bool isHover = def.Grip == this.HoverGrip;
            if (def.Grip.Type == GripType.RotationAngle || def.Grip.Type == GripType.ResizeToParent)
                this.Renderer.DrawRotationGrip(g, def.Bounds, isHover);
            else if (def.Grip.Type == GripType.MoveGrip)
                this.Renderer.DrawMoveGrip(g, def.Bounds, isHover);
            else if (def.Grip.Type == GripType.FieldSize)
                this.Renderer.DrawFieldGrip(g, def.Bounds, isHover);
            else
                this.Renderer.DrawGrip(g, def.Bounds, isHover);
        }

        /// <summary>
        /// Draws a dot pattern of single pixels every 2 px in the rightmost 12 px of the bounds.
        /// For a right edge of 100 and a top of 10 with a bottom of 30, x runs 88 to 98 and y runs
        /// 12 to 28, which gives 6 columns and 9 rows.
        /// </summary>
        public static void DrawFieldGrip(Graphics graphics, Rectangle bounds)
        {
            using (Brush brush = new SolidBrush(Color.FromArgb(180, Color.DarkBlue)))
            {
                SmoothingMode sm = graphics.SmoothingMode;
                // Anti-aliasing is turned off so the 1×1 dots stay crisp, and the caller's mode is
                // restored afterwards.
                graphics.SmoothingMode = SmoothingMode.None;

                for (int y = bounds.Y + 2; y < bounds.Bottom - 1; y += 2)
                {
                    for (int x = bounds.Right - 12; x < bounds.Right - 1; x += 2)
                    {
                        graphics.FillRectangle(brush, x, y, 1, 1);
                    }
                }

                graphics.SmoothingMode = sm;
            }
        }

        /// <summary>
        /// Builds every grip for the current selection in screen pixels. If the selection bounds
        /// fail AreCorrectBounds, the list stays empty and GetGripTypeAt returns NoneGrip
        /// everywhere.
        /// </summary>
        private void CalculateSizeGrips(DiagramDrawer drawer)
        {
            IConcreteDiagramElement element = this.Selection.GetAsSingleElement();
            RectangleF bounds = drawer.RectangleToScreen(element.SelectionBounds);

            this.definedGrips.Clear();

            if (DrawingUtils.AreCorrectBounds(bounds))
            {
                // Corner grips are 10 px squares placed on the selection inflated by 12 px (10 +
                // 2). Middle grips are 8 px squares on the selection inflated by 10 px (8 + 2), so
                // both sit just outside the selection border.
                int alwaysVisibleGripSize = 8;
                int alwaysVisibleGripSizeHalf = 4;
                int sizeGripSize = 10;
                int sizeGripSizeHalf = 5;
                int rotationGripSize = 16;
                int rotationGripSizeHalf = 8;
                int distanceFromSelection = 2;

                int extBounds = sizeGripSize + distanceFromSelection;
                RectangleF sizeGripBounds = DrawingUtils.InflateRectangle(bounds, (float)extBounds);

                extBounds = alwaysVisibleGripSize + distanceFromSelection;
                RectangleF alwaysVisibleGripBounds = DrawingUtils.InflateRectangle(bounds, (float)extBounds);

                // The rotation center is only multiplied by Zoom here before both grip rectangles
                // are rotated about it.
                PointF rotationCenterInScreen = new PointF(element.AbsoluteRotationCenter.X * drawer.Zoom, element.AbsoluteRotationCenter.Y * drawer.Zoom);
                RotatedRectangle sizeGrips = new RotatedRectangle(sizeGripBounds, element.RotationAngle, rotationCenterInScreen);
                RotatedRectangle alwaysVisibleGrips = new RotatedRectangle(alwaysVisibleGripBounds, element.RotationAngle, rotationCenterInScreen);

                // Line-like elements get point grips at their actual endpoints instead of a
                // bounding box.
                bool isPathItem = (this.Selection.ElementCount == 1 && this.Selection.Element is IPathElement);
                if (isPathItem)
                {
                    IPathElement item = this.Selection.Element as IPathElement;
                    Point startPoint = drawer.PointToScreen(item.StartPoint);
                    definedGrips.Add( //StartGrip
                        new GripDefinition(new ItemGrip(GripType.StartPoint),
                              new Rectangle(startPoint.X - sizeGripSizeHalf, startPoint.Y - sizeGripSizeHalf, sizeGripSize, sizeGripSize)));
                    Point endPoint = drawer.PointToScreen(item.EndPoint);
                    definedGrips.Add( //EndGrip
                        new GripDefinition(new ItemGrip(GripType.EndPoint),
                              new Rectangle(endPoint.X - sizeGripSizeHalf, endPoint.Y - sizeGripSizeHalf, sizeGripSize, sizeGripSize)));

                    if (item.AllowChangeControlPoints)
                    {
                        // Only indexes 1 to Count−2 get grips, so the first and last control
                        // points are skipped. A list of 4 points, for example, yields grips 1 and
                        // 2, and each grip carries its index.
                        for (int i = 1; i < item.ControlPoints.Count - 1; i++)
                        {
                            Point pointInScreen = drawer.PointToScreen(item.ControlPoints[i]);
                            definedGrips.Add(new GripDefinition(new ItemGrip(GripType.ControlPoint, i),
                                      new Rectangle(pointInScreen.X - sizeGripSizeHalf, pointInScreen.Y - sizeGripSizeHalf, sizeGripSize, sizeGripSize)));
                        }
                    }
                }
                else if (this.Selection.ElementCount == 1 && this.Selection.Element is ConcreteUmlSequenceAction && !((ConcreteUmlSequenceAction)this.Selection.Element).HasCustomizableWidth())
                {
                    ConcreteUmlSequenceAction item = (ConcreteUmlSequenceAction)this.Selection.Element;
                    Point startPoint = drawer.PointToScreen(item.StartPoint);
                    Point endPoint = drawer.PointToScreen(item.EndPoint);

                    if (item is ConcreteUmlFoundMessage)
                    {
                        // A found message gets a Left grip at its start, so the start is offered
                        // as a horizontal resize and not as a free endpoint.
                        definedGrips.Add(new GripDefinition(new ItemGrip(GripType.Left),
                              new Rectangle(startPoint.X - sizeGripSizeHalf, startPoint.Y - sizeGripSizeHalf, sizeGripSize, sizeGripSize)));
                        definedGrips.Add(new GripDefinition(new ItemGrip(GripType.EndPoint),
                              new Rectangle(endPoint.X - sizeGripSizeHalf, endPoint.Y - sizeGripSizeHalf, sizeGripSize, sizeGripSize)));
                    }
                    else if (item is ConcreteUmlLostMessage)
                    {
                        //StartGrip
                        definedGrips.Add(new GripDefinition(new ItemGrip(GripType.StartPoint),
                              new Rectangle(startPoint.X - sizeGripSizeHalf, startPoint.Y - sizeGripSizeHalf, sizeGripSize, sizeGripSize)));

                        //EndGrip
                        definedGrips.Add(new GripDefinition(new ItemGrip(GripType.Right),
                              new Rectangle(endPoint.X - sizeGripSizeHalf, endPoint.Y - sizeGripSizeHalf, sizeGripSize, sizeGripSize)));
                    }
                    else
                    {
                        // Any other such sequence action gets ordinary start and end point grips.
                        definedGrips.Add(new GripDefinition(new ItemGrip(GripType.StartPoint),
                              new Rectangle(startPoint.X - sizeGripSizeHalf, startPoint.Y - sizeGripSizeHalf, sizeGripSize, sizeGripSize)));
                        definedGrips.Add(new GripDefinition(new ItemGrip(GripType.EndPoint),
                              new Rectangle(endPoint.X - sizeGripSizeHalf, endPoint.Y - sizeGripSizeHalf, sizeGripSize, sizeGripSize)));
                    }
                }
                else
                {
                  // === Size Grips ===

                    // Add TopLeftGrip
                    definedGrips.Add(new GripDefinition(new ItemGrip(GripType.TopLeft),
                        new Rectangle((int)sizeGrips.LeftTop.X - sizeGripSizeHalf, (int)sizeGrips.LeftTop.Y - sizeGripSizeHalf, sizeGripSize, sizeGripSize)));

                    // Add TopMiddleGrip
                    definedGrips.Add(new GripDefinition(new ItemGrip(GripType.TopMiddle),
                        new Rectangle((int)alwaysVisibleGrips.TopMiddle.X - alwaysVisibleGripSizeHalf, (int)alwaysVisibleGrips.TopMiddle.Y - alwaysVisibleGripSizeHalf, alwaysVisibleGripSize, alwaysVisibleGripSize)));

                    // Add TopRightGrip
                    definedGrips.Add(new GripDefinition(new ItemGrip(GripType.TopRight),
                        new Rectangle((int)sizeGrips.RightTop.X - sizeGripSizeHalf, (int)sizeGrips.RightTop.Y - sizeGripSizeHalf, sizeGripSize, sizeGripSize)));

                    // Add BottomLeftGrip
                    definedGrips.Add(new GripDefinition(new ItemGrip(GripType.BottomLeft),
                        new Rectangle((int)sizeGrips.LeftBottom.X - sizeGripSizeHalf, (int)sizeGrips.LeftBottom.Y - sizeGripSizeHalf, sizeGripSize, sizeGripSize)));

                    // Add BottomMiddleGrip
                    definedGrips.Add(new GripDefinition(new ItemGrip(GripType.BottomMiddle),
                        new Rectangle((int)alwaysVisibleGrips.BottomMiddle.X - alwaysVisibleGripSizeHalf, (int)alwaysVisibleGrips.BottomMiddle.Y - alwaysVisibleGripSizeHalf, alwaysVisibleGripSize, alwaysVisibleGripSize)));

                    // Add BottomRightGrip
                    definedGrips.Add(new GripDefinition(new ItemGrip(GripType.BottomRight),
                        new Rectangle((int)sizeGrips.RightBottom.X - sizeGripSizeHalf, (int)sizeGrips.RightBottom.Y - sizeGripSizeHalf, sizeGripSize, sizeGripSize)));

                    // Add LeftMiddleGrip
                    definedGrips.Add(new GripDefinition(new ItemGrip(GripType.Left),
                        new Rectangle((int)alwaysVisibleGrips.LeftMiddle.X - alwaysVisibleGripSizeHalf, (int)alwaysVisibleGrips.LeftMiddle.Y - alwaysVisibleGripSizeHalf, alwaysVisibleGripSize, alwaysVisibleGripSize)));

                    // Add RightMiddleGrip
                    definedGrips.Add(new GripDefinition(new ItemGrip(GripType.Right),
                        new Rectangle((int)alwaysVisibleGrips.RightMiddle.X - alwaysVisibleGripSizeHalf, (int)alwaysVisibleGrips.RightMiddle.Y - alwaysVisibleGripSizeHalf, alwaysVisibleGripSize, alwaysVisibleGripSize)));

                    // === Custom grips ===
                    if (this.Selection.Element is ConcretePolygonPath) //unique custom grip
                    {
                        // Each vertex of every polygon gets a ControlPoint grip, in addition to
                        // the eight resize grips above.
                        ConcretePolygonPath polyHole = (ConcretePolygonPath)this.Selection.Element;
                        
                        for (int polyNumber = 0; polyNumber < polyHole.Polygons.Count; polyNumber++)
                        {
                            PointF[] points = polyHole.Polygons[polyNumber];
                            for (int pointNumber = 0; pointNumber < points.Length; pointNumber++)
                            {
                                Point pointInScreen = drawer.PointToScreen(points[pointNumber]);
                                // Vertices are interleaved across polygons: id = point ×
                                // polygonCount + polygon. With 2 polygons, point 3 of polygon 1
                                // gets id 7; polygon = id % count and point = id / count recover
                                // the pair.
                                int gripId = (pointNumber * polyHole.Polygons.Count + polyNumber);
                                definedGrips.Add(new GripDefinition(new ItemGrip(GripType.ControlPoint, gripId),
                                    new Rectangle(pointInScreen.X - sizeGripSizeHalf, pointInScreen.Y - sizeGripSizeHalf, sizeGripSize, sizeGripSize)));
                            }
                        }
                    }
                }

                // The icon row is placed around a rectangle inflated by 50 px (8 + 2 + 40). That
                // rectangle is rotated about AbsoluteRotationCenter without the Zoom scaling used
                // above, and the 16 px icon is centered on its rotated top-left corner.
                RectangleF inflatedExtRect = DrawingUtils.InflateRectangle(drawer.RectangleToScreen(element.SelectionBounds), (float)(alwaysVisibleGripSize + distanceFromSelection + 40));
                RotatedRectangle extSizeGrips = new RotatedRectangle(inflatedExtRect, element.RotationAngle, element.AbsoluteRotationCenter);
                Rectangle sizeIcon = new Rectangle((int)extSizeGrips.LeftTop.X - rotationGripSizeHalf, (int)extSizeGrips.LeftTop.Y - rotationGripSizeHalf, rotationGripSize, rotationGripSize);
                int additionalOffset = 0;

                //ResizeParent icon
                if (Selection.Element is ConcreteRelation && ((ConcreteRelation)Selection.Element).FromItem != null && ((ConcreteRelation)Selection.Element).FromItem == ((ConcreteRelation)Selection.Element).ToItem)
                {
                    definedGrips.Add(new GripDefinition(new ItemGrip(GripType.ResizeToParent), sizeIcon));
                    additionalOffset -= sizeIcon.Width + 10;
                }
                else if (element.IsRotationSupported) // RotationAngle icon
                {
                    definedGrips.Add(new GripDefinition(new ItemGrip(GripType.RotationAngle), sizeIcon));
                    additionalOffset -= sizeIcon.Width + 10;
                }

                // The move grip is always added. It takes the first slot when neither icon above
                // was added, and otherwise sits one slot further left.
                Rectangle rect = new Rectangle(sizeIcon.X + additionalOffset, sizeIcon.Y, rotationGripSize, rotationGripSize);
                definedGrips.Add(new GripDefinition( //MoveGrip
                        new ItemGrip(GripType.MoveGrip), rect));
                additionalOffset -= rotationGripSize + 10;

                // Each moveable field of the selection gets a 20 px wide FieldSize grip along the
                // right edge of its screen bounds. These are added last, so earlier grips win
                // where they overlap.
                foreach (ConcreteField field in this.Selection.ConcreteFields)
                {
                    if (field.IsMoveable)
                    {
                        Rectangle fieldRect = drawer.RectangleToScreen(field.Bounds);
                        RectangleF box = new RectangleF(fieldRect.Right - 20, fieldRect.Top, 20, fieldRect.Height);
                        definedGrips.Add(new GripDefinition(new ItemGrip(GripType.FieldSize), Rectangle.Round(box)));
                    }
                }
            }
        }

        /// <summary>
        /// Linear scan in insertion order; the first containing bounds wins, and a point outside
        /// every grip returns NoneGrip.
        /// </summary>
        public ItemGrip GetGripTypeAt(Point screenLocation)
        {
            foreach (var def in this.definedGrips)
            {
                if (def.Bounds.Contains(screenLocation))
                    return def.Grip;
            }
            return ItemGrip.NoneGrip;
        }

        /// <summary>
        /// Recomputes grips outside a paint with a fresh drawer that copies the last paint's DPI,
        /// zoom and draw area, so hit-tests match what was last drawn. Without a prior paint or a
        /// selection, it leaves the grips unchanged.
        /// </summary>
        public void Update()
        {
            if (this.Drawer == null || this.Selection.ElementCount == 0)
                return;
            DiagramDrawer drawer = new DiagramDrawer(true, this.Drawer.Dpi);
            drawer.Zoom = this.Drawer.Zoom;
            drawer.DrawArea = this.Drawer.DrawArea;

            CalculateSizeGrips(drawer);
        }

        /// <summary>
        /// Takes two coordinates because the layer's grips are tested in screen space, while the
        /// hovered element's own grips are tested with the element-space location.
        /// </summary>
        public void SetHoverGrip(Point screenLocation, Point elementLocation)
        {
            var newGrip = this.GetGripTypeAt(screenLocation);

            // Layer grips take priority; the hovered element is only asked when no layer grip lies
            // under the pointer.
            if (newGrip.Type == GripType.NoGrip && this.owner.HoverElement != null)
            {
                newGrip = this.owner.HoverElement.GetGripTypeAt(elementLocation);
                // For moving grips the selection tool decides whether a move would actually start,
                // honouring the setting that prefers selection over moving inside containers. If
                // not, the grip is cleared so the cursor does not promise a move.
                if (ItemGrip.IsMovingGrip(newGrip.Type))
                {
                    bool moveAllowed = SelectionTool.IsAllowedMoving(this.owner.HoverElement,
                                       new PenEventArgs(new PenModifiers() { Grip = newGrip }, elementLocation),
                                       this.owner.CommonToolSettings.PreferSelectionOverMoveInsideContainers);

                    if (!moveAllowed)
                        newGrip = ItemGrip.NoneGrip;
                }
            }

            // The view sets the cursor for the new grip when HoverGrip changes.
            this.HoverGrip = newGrip;
        }

        /// <summary>
        /// Only the layer's own grips can become the selected grip; element grips found while
        /// hovering are not considered here.
        /// </summary>
        public void SetSelectedGrip(Point screenLocation)
        {
            this.SelectedGrip = GetGripTypeAt(screenLocation);
        }

        public Cursor GetCursorForGrip(ItemGrip hoverGrip)
        {
            // While positions are locked, every grip maps to the default cursor.
            if (!this.owner.LockedPositions)
            {
                switch (hoverGrip.Type)
                {
                    case GripType.NoGrip:
                        return Cursors.Default;

                    case GripType.MoveGrip:
                    case GripType.LineMoveGrip:
                    case GripType.FieldSize:
                        return Cursors.SizeAll;

                    case GripType.Right:
                    case GripType.Left:
                        return Cursors.SizeWE;

                    case GripType.TopMiddle:
                    case GripType.BottomMiddle:
                        return Cursors.SizeNS;

                    case GripType.TopLeft:
                    case GripType.BottomRight:
                        return Cursors.SizeNWSE;

                    case GripType.TopRight:
                    case GripType.BottomLeft:
                        return Cursors.SizeNESW;

                    // Start and end points use a cross cursor. Control point, rotation and
                    // resize-to-parent grips have no case and fall through to the default cursor.
                    case GripType.StartPoint:
                    case GripType.EndPoint:
                        return Cursors.Cross;

                    case GripType.ResizeHeight:
                        return Cursors.SizeNS;

                    case GripType.SetMaxSize:
                        return Cursors.SizeWE;

                    case GripType.SetMinSize:
                    case GripType.ResizeWidth:
                        return Cursors.SizeWE;

                    default:
                        return Cursors.Default;
                }
            }
            return Cursors.Default;
        }
    }
}
