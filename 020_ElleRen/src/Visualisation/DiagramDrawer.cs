/*
 * Renders a diagram's layers, items, selection marks and hover marks onto an IGraphics surface,
 * converting diagram coordinates into screen pixels with a zoom factor and a scroll offset. Item
 * classes call back into the public shape, text, background, border and shadow helpers through the
 * drawer passed to their Draw method. Every helper maps its input through the same conversion
 * (scale by zoom, then subtract DrawArea's location), so Zoom and DrawArea must be set before
 * drawing. The RenderingQuality level decides which extras run: Draft turns off shadows and
 * gradients, and only Best draws smooth blurred shadows, gloss and the 3D effect. Blurred shadow
 * bitmaps and diagram thumbnails are cached per item and per diagram and reused while their pixel
 * size stays the same.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using ElleRen.Projecting;
using ElleRen.Projecting.Settings;
using ElleRen.DiagramItems.Concrete;
using ElleRen.DiagramItems.UmlObjects;
using ElleRen.DiagramTools;
using ElleRen.Exporters;
using ElleRen.Utils;
using RenneTo;

namespace ElleRen.Visualisation
{
    /// <summary>
    /// Holds the view state for one drawing surface (zoom, visible area, selection, hover) plus the
    /// default fonts and brushes, and turns item drawing requests in diagram units into IGraphics
    /// calls in screen pixels.
    /// </summary>
    public class DiagramDrawer
    {
        #region Private Variables

        /// <summary>
        /// Starts at Best; the constructors that take a diagram replace it with the project's
        /// global setting, and SetRenderingQuality and the background and shadow helpers read it.
        /// </summary>
        private RenderingQuality renderingQuality = RenderingQuality.Best;
        /// <summary>
        /// Multiplier from diagram units to screen pixels; at 2.0 a 50-unit wide item covers 100
        /// pixels. The conversion methods divide by it, so it must not be zero.
        /// </summary>
        private float zoom = 1.0F;

        private Diagram diagram;
        /// <summary>
        /// Its X and Y are the scroll offset in already-zoomed screen pixels and are subtracted
        /// after scaling; its Width and Height are the visible size used to limit which items Draw
        /// visits.
        /// </summary>
        private Rectangle drawArea;

        private Font nameFont = SystemFonts.DefaultFont;
        private Brush nameBrush = Brushes.Black;
        private Font stereotypeFont = new Font(SystemFonts.DefaultFont, FontStyle.Italic);
        private Brush stereotypeBrush = Brushes.Black;
        private Font attributeFont = SystemFonts.DefaultFont;
        private Brush attributeBrush = Brushes.Black;
        private Font operationFont = SystemFonts.DefaultFont;
        private Brush operationBrush = Brushes.Black;
        private Font relationshipFont = SystemFonts.DefaultFont;
        private Brush relationshipBrush = Brushes.Black;

        /// <summary>
        /// Wide, translucent, round-joined pen that item classes can read through SelectionPen.
        /// </summary>
        private Pen selectionPen = new Pen(Color.FromArgb(100, Color.DodgerBlue), 9)
                                       {LineJoin = LineJoin.Round};

        private Brush selectionBrush = new SolidBrush(Color.FromArgb(100, Color.DodgerBlue));
        private Pen hoverPen = new Pen(Color.FromArgb(100, Color.DodgerBlue), 5) { LineJoin = LineJoin.Round };

        /// <summary>
        /// Rubber-band rectangle in diagram coordinates; Draw paints it on top of everything
        /// whenever it is not empty.
        /// </summary>
        private RectangleF selectionBounds;

        private ConcreteDiagramItem selectedItem;
        /// <summary>
        /// Holds item Uids rather than item objects; Draw(layer, item) treats an item as selected
        /// if it is SelectedItem or its Uid is in this set.
        /// </summary>
        private HashSet<string> selectedItems = new HashSet<string>();
        private ConcreteDiagramItem hoverItem;
        private ItemGrip hoverGrip = ItemGrip.NoneGrip;
        private DiagramItemField hoverField;

        /// <summary>
        /// Blurred shadow bitmaps keyed by item; DrawSmoothShadow reuses an entry only while its
        /// size matches and disposes it when it replaces it.
        /// </summary>
        private Dictionary<ConcreteDiagramItem, Bitmap> shadowCache = new Dictionary<ConcreteDiagramItem, Bitmap>();
        /// <summary>
        /// Thumbnails of linked diagrams keyed by diagram, filled and replaced by
        /// DrawAssignedDiagram.
        /// </summary>
        private Dictionary<Diagram, Bitmap> diagramThumbnailsCache = new Dictionary<Diagram, Bitmap>();

        #endregion Private Variables

        #region Properties

        public IGraphics Graphics { get; private set; }

        public RenderingQuality RenderingQuality
        {
            get { return renderingQuality; }
            set { renderingQuality = value; }
        }

        public Diagram Diagram
        {
            get { return diagram; }
            set { diagram = value; }
        }

        public float Zoom
        {
            get { return zoom; }
            set { zoom = value; }
        }

        public Rectangle DrawArea
        {
            get { return drawArea; }
            set { drawArea = value; }
        }

        public RectangleF SelectionBounds
        {
            get { return selectionBounds; }
            set { selectionBounds = value; }
        }

        public Font NameFont
        {
            get { return nameFont; }
            set { nameFont = value; }
        }

        public Brush NameBrush
        {
            get { return nameBrush; }
            set { nameBrush = value; }
        }

        public Font StereotypeFont
        {
            get { return stereotypeFont; }
            set { stereotypeFont = value; }
        }

        public Brush StereotypeBrush
        {
            get { return stereotypeBrush; }
            set { stereotypeBrush = value; }
        }

        public Font AttributeFont
        {
            get { return attributeFont; }
            set { attributeFont = value; }
        }

        public Brush AttributeBrush
        {
            get { return attributeBrush; }
            set { attributeBrush = value; }
        }

        public Font OperationFont
        {
            get { return operationFont; }
            set { operationFont = value; }
        }

        public Brush OperationBrush
        {
            get { return operationBrush; }
            set { operationBrush = value; }
        }

        public Font RelationshipFont
        {
            get { return relationshipFont; }
            set { relationshipFont = value; }
        }

        public Brush RelationshipBrush
        {
            get { return relationshipBrush; }
            set { relationshipBrush = value; }
        }

        public Pen SelectionPen
        {
            get { return selectionPen; }
            set { selectionPen = value; }
        }

        public Brush SelectionBrush
        {
            get { return selectionBrush; }
            set { selectionBrush = value; }
        }

        public Pen HoverPen
        {
            get { return hoverPen; }
            set { hoverPen = value; }
        }

        public ConcreteDiagramItem SelectedItem
        {
            get { return selectedItem; }
            set { selectedItem = value; }
        }

        public HashSet<string> SelectedItems
        {
            get { return selectedItems; }
            set { selectedItems = value; }
        }

        public ConcreteDiagramItem HoverItem
        {
            get { return hoverItem; }
            set { hoverItem = value; }
        }

        public ItemGrip HoverGrip
        {
            get { return hoverGrip; }
            set { hoverGrip = value; }
        }

        public DiagramItemField HoverField
        {
            get { return hoverField; }
            set { hoverField = value; }
        }

        public Dictionary<ConcreteDiagramItem, Bitmap> ShadowCache
        {
            get { return shadowCache; }
            set { shadowCache = value; }
        }

        public Dictionary<Diagram, Bitmap> DiagramThumbnailsCache
        {
            get { return diagramThumbnailsCache; }
            set { diagramThumbnailsCache = value; }
        }

        #endregion Properties

        #region Constructor

        /// <summary>
        /// Leaves Graphics and Diagram null; Draw(layer, item) returns without drawing while
        /// Graphics is null, so a surface must be supplied before use.
        /// </summary>
        public DiagramDrawer()
        {
        }

        public DiagramDrawer(IGraphics graphics, Diagram diagram)
        {
            this.Graphics = graphics;
            this.Diagram = diagram;

            // Needs diagram.Project and its GlobalSettings to be set, because the quality level is
            // read from them.
            this.RenderingQuality = diagram.Project.GlobalSettings.RenderingQuality;
        }

        public DiagramDrawer(Graphics graphics, Diagram diagram)
        {
            // Wraps a GDI+ Graphics in GdiGraphics so every drawing call goes through the
            // IGraphics interface.
            this.Graphics = new GdiGraphics(graphics);
            this.Diagram = diagram;

            this.RenderingQuality = diagram.Project.GlobalSettings.RenderingQuality;
        }

        public DiagramDrawer(Graphics graphics)
        {
            // No diagram is given here, so RenderingQuality stays at its Best default and Diagram
            // stays null until it is assigned.
            this.Graphics = new GdiGraphics(graphics);
        }

        #endregion Constructor

        #region Drawing Logic

        /// <summary>
        /// Shared static format; callers that need other settings must copy it first, as
        /// DrawRotatedText does, because changing it would affect every user.
        /// </summary>
        public static readonly StringFormat CenterAlignmentFormat = new StringFormat()
                                                                 {
                                                                     Alignment = StringAlignment.Center,
                                                                     LineAlignment = StringAlignment.Center,
                                                                     Trimming = StringTrimming.Character
                                                                 };

        public static readonly StringFormat LeftAlignmentFormat = new StringFormat()
                                                               {
                                                                   Alignment = StringAlignment.Near,
                                                                   LineAlignment = StringAlignment.Center,
                                                                   Trimming = StringTrimming.Character
                                                               };

        /// <summary>
        /// Draws the whole visible area by passing the stored drawArea as the bounds to refresh.
        /// </summary>
        public void Draw(Diagram diagram)
        {
            Draw(diagram, drawArea);
        }

        /// <summary>
        /// Draws the diagram in layer order, then the hover field, then the rubber-band selection,
        /// so the last two always appear on top of items.
        /// </summary>
        public void Draw(Diagram diagram, Rectangle drawBounds)
        {
            SetRenderingQuality();

            // drawBounds is in screen pixels (for example an invalidated region) and is turned
            // into diagram units so it can be compared with item bounds.
            Rectangle clipArea = RectangleFromScreen(drawBounds);

            // The visible area starts at screen 0,0 because the scroll offset is added back by
            // RectangleFromScreen; with zoom 2 and drawArea at 100,0 sized 400x300 this gives
            // diagram rect 50,0,200,150.
            Rectangle area = new Rectangle(0, 0, drawArea.Width, drawArea.Height);


            area = RectangleFromScreen(area);
            // Only items touching both the visible area and the area to refresh are drawn by the
            // layer overload.
            area.Intersect(clipArea);

            if (drawArea.Width > 500000 || clipArea.Width > 500000) // Large drawing, normalize it
            {
                area = drawArea; // Because of using clipping optimization drawing is showing only part of it
            }

            // Hidden layers are skipped entirely, including their nested items.
            foreach (DiagramLayer layer in diagram.Layers)
                if (layer.Visible)
                    Draw(layer, area);

            if (hoverField != null)
                DrawHoverField(hoverField.Bounds);

            if (!SelectionBounds.IsEmpty)
                DrawSelection(SelectionBounds);
        }

        /// <summary>
        /// Visits only top-level items (Container is null) that touch clipArea; nested items are
        /// drawn by their parent through Draw(layer, item).
        /// </summary>
        internal void Draw(DiagramLayer layer, Rectangle clipArea)
        {
            foreach (ConcreteDiagramItem item in layer.OrderedItems)
            {
                // Items are tested with their bounds grown by the shadow reach, so a shadow that
                // sticks out into the clip area still gets painted even when the item itself lies
                // outside it.
                int extraSpace = 1;
                if (item.Style != null)
                    extraSpace = (int)(item.Style.ShadowRadius + item.Style.ShadowSize.Width + 1);
                if (item.Container == null && clipArea.IntersectsWith(DrawingUtils.InflateRectangle(Rectangle.Round(item.Bounds), extraSpace)))
                    Draw(layer, item);
            }
        }

        /// <summary>
        /// Sets the GDI+ quality flags from RenderingQuality before each full draw. Draft turns off
        /// antialiasing and uses single-bit text; Normal and Best set the same flags here and
        /// differ only in the shadow, gloss and 3D branches of the helpers further down.
        /// </summary>
        private void SetRenderingQuality()
        {
            switch (RenderingQuality)
            {
                case RenderingQuality.Draft:
                    Graphics.SmoothingMode = SmoothingMode.HighSpeed;
                    Graphics.PixelOffsetMode = PixelOffsetMode.HighSpeed;
                    Graphics.CompositingQuality = CompositingQuality.HighSpeed;
                    Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
                    break;
                case RenderingQuality.Normal:
                    Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                    Graphics.PixelOffsetMode = PixelOffsetMode.HighSpeed;
                    Graphics.CompositingQuality = CompositingQuality.HighSpeed;
                    Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                    break;
                case RenderingQuality.Best:
                    Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                    Graphics.PixelOffsetMode = PixelOffsetMode.HighSpeed;
                    Graphics.CompositingQuality = CompositingQuality.HighSpeed;
                    Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Draws one item and then its nested items recursively, passing along the current hover
        /// and selection state in a DrawingParameters object that the item's Draw method reads.
        /// </summary>
        internal void Draw(DiagramLayer layer, ConcreteDiagramItem item)
        {
            // With no surface there is nothing to draw on; this also covers the parameterless
            // constructor.
            if (Graphics == null)
                return;

            bool selected = (selectedItem == item || selectedItems.Contains(item.Uid));
            bool hover = hoverItem == item;
            // The dashed frame goes down before the item so the item's own painting covers the
            // inner edge; relations are left out here.
            if (selected && !(item is ConcreteRelation))
                DrawObjectSelection(item.Bounds);

            DrawingParameters parameters;

            DiagramItem diagramItem = item.DiagramItem;

            parameters = new DrawingParameters(hover, selected)
                             {
                                 HoverItem = hoverItem,
                                 SelectedItem = selectedItem,
                                 HoverField = hoverField,
                                 HoverGrip = hoverGrip
                             };

            // A zero-sized item is not drawn itself, but its nested items below are still visited.
            if (item.Bounds.Width != 0 && item.Bounds.Height != 0)
                item.Draw(this, parameters);

            if (item.NestedItems != null && item.NestedItems.Count > 0)
            {
                // Nested items follow the layer's z-order; layer.ItemOrder must contain every
                // nested item's Uid or the lookup throws.
                foreach (ConcreteDiagramItem subItem in item.NestedItems.OrderBy(x => layer.ItemOrder[x.Uid]))
                {
                    // Activation bars are not drawn through this nested loop.
                    if (subItem is ConcreteUmlActivationBar)
                        continue;
                    Draw(layer, subItem);
                }
            }
        }

        /// <summary>
        /// Draws five 1-pixel dashed rectangles, each one pixel larger than the last, producing a
        /// 5-pixel dotted band just outside the item's screen bounds.
        /// </summary>
        private void DrawObjectSelection(RectangleF bounds)
        {
            using (Pen gray = new Pen(Color.Black))
            {
                gray.Width = 1;
                // One pixel on, three off.
                gray.DashPattern = new[] {1, 3.0f };
                gray.DashStyle = DashStyle.Custom;
                Rectangle inflated = RectangleToScreen(bounds);
                for (int i = 0; i < 5; i++)
                {
                    inflated.Inflate(1, 1);
                    Graphics.DrawRectangle(gray, inflated);
                }
            }
        }

        /// <summary>
        /// Rubber-band look: a faint fill (alpha 50) and a stronger 2-pixel border (alpha 200).
        /// Bounds are in diagram units because it goes through the converting FillRectangle and
        /// DrawRectangle.
        /// </summary>
        private void DrawSelection(RectangleF bounds)
        {
            using (Pen selection = new Pen(Color.FromArgb(200, Color.DodgerBlue)))
            {
                using (Brush brush = new SolidBrush(Color.FromArgb(50, Color.DodgerBlue)))
                {
                    selection.Width = 2;
                    FillRectangle(brush, bounds);
                    DrawRectangle(selection, bounds);
                }
            }
        }

        /// <summary>
        /// Draws text as a filled glyph path rotated about location, which is in diagram units;
        /// FillPath converts it to the screen afterwards. Null or empty text draws nothing.
        /// </summary>
        public void DrawRotatedText(string text, Point location, float angle, StringFormat sf, ItemStyle style)
        {
            Point p = location;
            if (!String.IsNullOrEmpty(text))
            {
                using (Matrix m = new Matrix())
                {
                    // A positive angle rotates by 90 - angle, so angle 30 gives 60 degrees; zero
                    // or negative angles rotate by -90 - angle, so -30 gives -60.
                    if (angle > 0)
                    {
                        m.RotateAt(90 - angle, p);
                    }
                    else
                    {
                        m.RotateAt(-90 - angle, p);
                        // Copies the format before swapping Near and Far, so the shared static
                        // formats passed in are left unchanged.
                        sf = new StringFormat(sf);
                        if (sf.Alignment == StringAlignment.Near)
                            sf.Alignment = StringAlignment.Far;
                        else if (sf.Alignment == StringAlignment.Far)
                            sf.Alignment = StringAlignment.Near;
                    }
                    using (GraphicsPath path = new GraphicsPath())
                    {
                        // AddString takes the em size in path units, so the point size is scaled
                        // by 90/72; an 8 pt font becomes an em size of 10.
                        path.AddString(text, style.TextFont.FontFamily, (int) style.TextFont.Style, style.TextFont.Size*90/72, p, sf);
                        path.Transform(m);
                        // Rotated text always uses RelationshipBrush, whatever the style's colors.
                        FillPath(RelationshipBrush, path);
                    }
                }
            }
        }

        #endregion Drawing Logic

        #region Shapes and Texts Drawing

        /// <summary>
        /// The name row is 20 units high and sits right below the stereotype rows; with two
        /// stereotypes it starts at Top + 40.
        /// </summary>
        private RectangleF GetNameBounds(ConcreteDiagramItem item)
        {
            RectangleF bounds = item.Bounds;
            return new RectangleF(bounds.Left, item.Bounds.Top + 20*item.Stereotypes.Count, item.Bounds.Width, 20);
        }

        /// <summary>
        /// Stereotype band is 20 units per stereotype and has zero height when there are none, so
        /// the name row then starts at the item's top.
        /// </summary>
        private RectangleF GetStereotypesBounds(ConcreteDiagramItem item)
        {
            if (item.Stereotypes.Count == 0)
            {
                RectangleF bounds = item.Bounds;
                return new RectangleF(bounds.Left, item.Bounds.Top, item.Bounds.Width, 0);
            }
            else
            {
                RectangleF bounds = item.Bounds;
                return new RectangleF(bounds.Left, item.Bounds.Top, item.Bounds.Width, 20*item.Stereotypes.Count);
            }
        }

        /// <summary>
        /// Row index is zero-based; index 1 gives Top + 20.
        /// </summary>
        private RectangleF GetStereotypeBounds(ConcreteDiagramItem item, int index)
        {
            RectangleF bounds = item.Bounds;
            return new RectangleF(bounds.Left, item.Bounds.Top + 20*index, item.Bounds.Width, 20);
        }

        #region Drawing

        #region Lines and Curves

        /// <summary>
        /// Line helpers take diagram coordinates and truncate each converted end point to whole
        /// pixels.
        /// </summary>
        public void DrawLine(Pen pen, float x1, float y1, float x2, float y2)
        {
            Graphics.DrawLine(pen, PointToScreen(x1, y1), PointToScreen(x2, y2));
        }

        public void DrawLine(Pen pen, Point pt1, Point pt2)
        {
            Graphics.DrawLine(pen, PointToScreen(pt1), PointToScreen(pt2));
        }

        public void DrawLine(Pen pen, PointF pt1, PointF pt2)
        {
            Graphics.DrawLine(pen, PointToScreen(pt1), PointToScreen(pt2));
        }

        /// <summary>
        /// Each point is converted separately; DrawLines is given the points in list order.
        /// </summary>
        public void DrawLines(Pen pen, List<Point> points)
        {
            Point[] pts = points
                .Select(x => PointToScreen(x))
                .ToArray();
            Graphics.DrawLines(pen, pts);
        }

        public void DrawLines(Pen pen, List<PointF> points)
        {
            Point[] pts = points
                .Select(x => PointToScreen(x))
                .ToArray();
            Graphics.DrawLines(pen, pts);
        }

        /// <summary>
        /// The curve runs through the converted points in list order.
        /// </summary>
        public void DrawCurve(Pen pen, List<PointF> points)
        {
            Point[] pts = points
                .Select(x => PointToScreen(x))
                .ToArray();
            Graphics.DrawCurve(pen, pts);
        }
        #endregion

        #region Images
        /// <summary>
        /// Skips the call when the scaled size truncates to zero, e.g. a 0.4-unit wide image at
        /// zoom 1.
        /// </summary>
        public void DrawImage(Image img, Rectangle bounds)
        {
            Rectangle screenBounds = RectangleToScreen(bounds);
            if (screenBounds.Width > 0 && screenBounds.Height > 0)
                Graphics.DrawImage(img, screenBounds);
        }

        public void DrawImage(Image img, RectangleF bounds)
        {
            Rectangle screenBounds = RectangleToScreen(bounds);
            if (screenBounds.Width > 0 && screenBounds.Height > 0)
                Graphics.DrawImage(img, screenBounds);
        }
        #endregion

        #region Ellipses

        /// <summary>
        /// The same skip rule holds for all rectangle and ellipse helpers below: nothing is drawn
        /// once the scaled width or height truncates to zero or below.
        /// </summary>
        public void DrawRectangle(Pen pen, Rectangle bounds)
        {
            Rectangle screenBounds = RectangleToScreen(bounds);
            if (screenBounds.Width > 0 && screenBounds.Height > 0)
                Graphics.DrawRectangle(pen, screenBounds);
        }

        public void DrawRectangle(Pen pen, RectangleF bounds)
        {
            Rectangle screenBounds = RectangleToScreen(bounds);
            if (screenBounds.Width > 0 && screenBounds.Height > 0)
                Graphics.DrawRectangle(pen, screenBounds);
        }

        public void FillEllipse(Brush brush, Rectangle bounds)
        {
            Rectangle screenBounds = RectangleToScreen(bounds);
            if (screenBounds.Width > 0 && screenBounds.Height > 0)
                Graphics.FillEllipse(brush, screenBounds);
        }

        public void FillEllipse(Brush brush, RectangleF bounds)
        {
            Rectangle screenBounds = RectangleToScreen(bounds);
            if (screenBounds.Width > 0 && screenBounds.Height > 0)
                Graphics.FillEllipse(brush, screenBounds);
        }
        #endregion

        #region Polygons
        /// <summary>
        /// Points are in diagram units; any exception from converting or filling is caught and
        /// dropped, so such a polygon is simply not drawn.
        /// </summary>
        public void FillPolygon(Brush brush, Point[] points)
        {
            try
            {
                Graphics.FillPolygon(brush, points.Select(x => PointToScreen(x)).ToArray());
            }
            catch
            {
            }
        }

        public void FillPolygon(Brush brush, PointF[] points)
        {
            try
            {
                Graphics.FillPolygon(brush, points.Select(x => PointToScreen(x)).ToArray());
            }
            catch
            {
            }
        }

        public void DrawPolygon(Pen pen, Point[] points)
        {
            try
            {
                Graphics.DrawPolygon(pen, points.Select(x => PointToScreen(x)).ToArray());
            }
            catch
            {
            }
        }

        public void DrawPolygon(Pen pen, PointF[] points)
        {
            try
            {
                Graphics.DrawPolygon(pen, points.Select(x => PointToScreen(x)).ToArray());
            }
            catch
            {
            }
        }
        #endregion

        #region Gradients
        /// <summary>
        /// The gradient spans the item's screen bounds, while the points are converted by
        /// FillPolygon, so both must describe the same item for the colors to line up.
        /// </summary>
        public void FillGradientPolygon(Color color, Color color2, LinearGradientMode linearGradientMode, RectangleF bounds, PointF[] points)
        {
            Rectangle screenBounds = RectangleToScreen(bounds);
            if (screenBounds.Width > 0 && screenBounds.Height > 0)
            {
                LinearGradientBrush gradientBrush = new LinearGradientBrush(screenBounds,
                                                                     color, color2, linearGradientMode);

                FillPolygon(gradientBrush, points);
            }
        }

        /// <summary>
        /// Fills directly with the screen rectangle already computed rather than going through
        /// FillEllipse.
        /// </summary>
        public void FillGradientEllipse(Color color, Color color2, LinearGradientMode linearGradientMode, RectangleF bounds)
        {
            Rectangle screenBounds = RectangleToScreen(bounds);
            if (screenBounds.Width > 0 && screenBounds.Height > 0)
            {
                LinearGradientBrush gradientBrush = new LinearGradientBrush(screenBounds,
                                                                     color, color2, linearGradientMode);

                Graphics.FillEllipse(gradientBrush, screenBounds);
            }
        }
        #endregion

        #region Circles
        public void DrawEllipse(Pen pen, Rectangle bounds)
        {
            Rectangle screenBounds = RectangleToScreen(bounds);
            if (screenBounds.Width > 0 && screenBounds.Height > 0)
                Graphics.DrawEllipse(pen, screenBounds);
        }

        /// <summary>
        /// Builds a square of side 2 * radius centred on center; center 10,10 with radius 5 gives
        /// 5,5,10,10 before conversion.
        /// </summary>
        public void DrawCircle(Pen pen, PointF center, float radius)
        {
            DrawEllipse(pen, new RectangleF(center.X - radius, center.Y - radius, radius * 2, radius * 2));
        }

        public void DrawCircle(Pen pen, Point center, int radius)
        {
            DrawEllipse(pen, new Rectangle(center.X - radius, center.Y - radius, radius * 2, radius * 2));
        }

        /// <summary>
        /// Fills the circle with a back-diagonal gradient from color to color2.
        /// </summary>
        public void FillCircle(Color color, Color color2, PointF center, float radius)
        {
            var bounds = new RectangleF(center.X - radius, center.Y - radius, radius * 2, radius * 2);
            FillGradientEllipse(color, color2, LinearGradientMode.BackwardDiagonal, bounds);
        }

        public void DrawEllipse(Pen pen, RectangleF bounds)
        {
            Rectangle screenBounds = RectangleToScreen(bounds);
            if (screenBounds.Width > 0 && screenBounds.Height > 0)
                Graphics.DrawEllipse(pen, screenBounds);
        }
        #endregion

        #region Text / String
        /// <summary>
        /// The rectangle is scaled by zoom, so the font is scaled too to keep text in proportion;
        /// at zoom 1 the caller's font is used as given.
        /// </summary>
        public void DrawString(string text, Font font, Brush brush, Rectangle rect)
        {
            if (zoom != 1)
                font = new Font(font.FontFamily, font.Size * zoom, font.Style);
            Graphics.DrawString(text, font, brush, RectangleToScreen(rect));
        }

        public void DrawString(string text, Font font, Brush brush, RectangleF rect)
        {
            if (zoom != 1)
                font = new Font(font.FontFamily, font.Size * zoom, font.Style);
            Graphics.DrawString(text, font, brush, RectangleToScreen(rect));
        }

        public void DrawString(string text, Font font, Brush brush, Rectangle rect, StringFormat sf)
        {
            if (zoom != 1)
                font = new Font(font.FontFamily, font.Size * zoom, font.Style);
            Graphics.DrawString(text, font, brush, RectangleToScreen(rect), sf);
        }

        /// <summary>
        /// Skips text whose scaled size would be 0.1 or less; an 8 pt font at zoom 0.01 gives 0.08
        /// and is not drawn.
        /// </summary>
        public void DrawString(string text, Font font, Brush brush, RectangleF rect, StringFormat sf)
        {
            if (font.Size * zoom > 0.1)
            {
                if (zoom != 1)
                    font = new Font(font.FontFamily, font.Size * zoom, font.Style); 
                Graphics.DrawString(text, font, brush, RectangleToScreen(rect), sf);
            }
        }
        #endregion

        #region Rectangles
        /// <summary>
        /// Gradient runs across the rectangle's own screen bounds in the given direction.
        /// </summary>
        public void FillGradientRectangle(Color color, Color color2, LinearGradientMode linearGradientMode, RectangleF bounds)
        {
            Rectangle screenBounds = RectangleToScreen(bounds);
            if (screenBounds.Width > 0 && screenBounds.Height > 0)
            {
                LinearGradientBrush gradientBrush = new LinearGradientBrush(screenBounds,
                                                                     color, color2, linearGradientMode);

                Graphics.FillRectangle(gradientBrush, screenBounds);
            }
        }

        public void FillRectangle(Brush brush, RectangleF bounds)
        {
            Rectangle screenBounds = RectangleToScreen(bounds);
            if (screenBounds.Width > 0 && screenBounds.Height > 0)
                Graphics.FillRectangle(brush, screenBounds);
        }
        #endregion

        #region Round corners rectangles
        /// <summary>
        /// Corner width is passed to DrawingUtils as given, without zoom scaling.
        /// </summary>
        public void DrawRoundRectangle(Pen pen, RectangleF bounds, int cornerWidth)
        {
            Rectangle screenBounds = RectangleToScreen(bounds);
            if (screenBounds.Width > 0 && screenBounds.Height > 0)
                DrawingUtils.DrawRoundRectangle(Graphics, pen, screenBounds, cornerWidth);
        }

        public void FillRoundRectangle(Brush brush, RectangleF bounds, int cornerWidth)
        {
            Rectangle screenBounds = RectangleToScreen(bounds);
            if (screenBounds.Width > 0 && screenBounds.Height > 0)
                DrawingUtils.FillRoundRectangle(Graphics, brush, screenBounds, cornerWidth);
        }

        /// <summary>
        /// Returns early on a zero-sized diagram rectangle as well as on one that truncates to zero
        /// on screen.
        /// </summary>
        public void FillGradientRoundRectangle(Color color1, Color color2, LinearGradientMode linearGradientMode, RectangleF bounds, int cornerWidth)
        {
            if (bounds.Width == 0 || bounds.Height == 0)
                return;
            Rectangle screenBounds = RectangleToScreen(bounds);
            if (screenBounds.Width > 0 && screenBounds.Height > 0)
                DrawingUtils.FillRoundRectangle(Graphics, new LinearGradientBrush(screenBounds,
                                                                            color1, color2,
                                                                            linearGradientMode), 
                                                                            screenBounds,
                                                                            cornerWidth);
        }
        #endregion

        #region Paths
        /// <summary>
        /// Works on a clone so the caller's path keeps its diagram coordinates and can be reused.
        /// </summary>
        public void DrawPath(Pen pen, GraphicsPath path)
        {
            GraphicsPath screenPath = (GraphicsPath)path.Clone();
            Matrix matrix = new Matrix();
            matrix.Translate(-drawArea.X, -drawArea.Y);
            // Translate then Scale both prepend by default, so points are scaled first and then
            // shifted, the same order as PointToScreen but without rounding to whole pixels.
            matrix.Scale(zoom, zoom);
            screenPath.Transform(matrix);
            Graphics.DrawPath(pen, screenPath);
        }

        /// <summary>
        /// The gradient rectangle is converted here, while FillPath converts the path itself.
        /// </summary>
        public void FillGradientPath(Color color, Color color2, RectangleF bounds, LinearGradientMode linearGradientMode, GraphicsPath path)
        {
            Rectangle screenBounds = RectangleToScreen(bounds);
            if (screenBounds.Width == 0 || screenBounds.Height == 0)
                return;
            FillPath(new LinearGradientBrush(screenBounds,
                color, color2, linearGradientMode), path);
        }

        public void FillPath(Brush brush, GraphicsPath path)
        {
            GraphicsPath screenPath = (GraphicsPath)path.Clone();
            Matrix matrix = new Matrix();
            matrix.Translate(-drawArea.X, -drawArea.Y);
            matrix.Scale(zoom, zoom);
            screenPath.Transform(matrix);
            Graphics.FillPath(brush, screenPath);
        }
        #endregion
        #endregion
        #endregion

        #region Points, Sizes and Rectangles converters

        /// <summary>
        /// Inverse of RectangleToScreen: adds the scroll offset back, then divides by zoom and
        /// truncates. With zoom 2 and drawArea.X 100, screen x 60 maps to (60 + 100) / 2 = 80.
        /// </summary>
        public Rectangle RectangleFromScreen(Rectangle rectangle)
        {
            return new Rectangle((int) ((rectangle.X + drawArea.X) / zoom), (int) ((rectangle.Y + drawArea.Y) / zoom),
                                 (int) (rectangle.Width / zoom), (int) (rectangle.Height / zoom));
        }

        public Rectangle RectangleFromScreen(RectangleF rectangle)
        {
            return new Rectangle((int) ((rectangle.X + drawArea.X) / zoom), (int) ((rectangle.Y + drawArea.Y) / zoom),
                                 (int) (rectangle.Width / zoom), (int) (rectangle.Height / zoom));
        }

        public Point PointFromScreen(float x1, float y1)
        {
            return new Point((int) ((x1 + drawArea.X) / zoom),
                             (int) ((y1 + drawArea.Y) / zoom));
        }

        public Point PointFromScreen(PointF point)
        {
            return new Point((int) ((point.X + drawArea.X) / zoom),
                             (int) ((point.Y + drawArea.Y) / zoom));
        }

        /// <summary>
        /// Scales by zoom, truncates, then subtracts the scroll offset. With zoom 2 and drawArea.X
        /// 100, diagram x 80 gives 160 - 100 = 60. Truncation can move a round trip by up to one
        /// unit.
        /// </summary>
        public Rectangle RectangleToScreen(Rectangle rectangle)
        {
            return new Rectangle(
                (int) (rectangle.X * zoom) - drawArea.X,
                (int) (rectangle.Y * zoom) - drawArea.Y,
                (int) (rectangle.Width * zoom),
                (int) (rectangle.Height * zoom));
        }

        public Rectangle RectangleToScreen(RectangleF rectangle)
        {
            return new Rectangle(
                (int) (rectangle.X * zoom) - drawArea.X,
                (int) (rectangle.Y * zoom) - drawArea.Y,
                (int) (rectangle.Width * zoom),
                (int) (rectangle.Height * zoom));
        }

        /// <summary>
        /// Same mapping as RectangleToScreen for a single point, truncating after scaling.
        /// </summary>
        public Point PointToScreen(float x1, float y1)
        {
            return new Point((int) (x1 * zoom) - drawArea.X, (int) (y1 * zoom) - drawArea.Y);
        }

        public Point PointToScreen(PointF point)
        {
            return new Point((int) (point.X * zoom) - drawArea.X,
                             (int) (point.Y * zoom) - drawArea.Y);
        }

        /// <summary>
        /// Returns a new array of the same length; the input is not changed.
        /// </summary>
        public Point[] PointsToScreen(Point[] points)
        {
            Point[] screenPoints = new Point[points.Length];

            for (int i = 0; i < points.Length; i++)
                screenPoints[i] = PointToScreen(points[i]);

            return screenPoints;
        }

        /// <summary>
        /// Converted points are whole pixels even though the array type is PointF.
        /// </summary>
        public PointF[] PointsToScreen(PointF[] points)
        {
            PointF[] screenPoints = new PointF[points.Length];

            for (int i = 0; i < points.Length; i++)
                screenPoints[i] = PointToScreen(points[i]);

            return screenPoints;
        }

        #endregion

        #region Quick Image BLUR
        /// <summary>
        /// Draws a blurred shadow. path is in bitmap-local coordinates sized by pathBounds, and
        /// bounds is the diagram-space rectangle where the finished bitmap is placed.
        /// </summary>
        public void DrawSmoothShadow(ConcreteDiagramItem item, ItemStyle style, GraphicsPath path, RectangleF pathBounds, RectangleF bounds)
        {
            if (bounds.Height <= 0 || bounds.Width <= 0)
                return;
            // Reuses the item's cached bitmap while its pixel size still matches, so unchanged
            // items skip the blur on later redraws.
            if (shadowCache.ContainsKey(item) && shadowCache[item].Width == (int)pathBounds.Size.Width && shadowCache[item].Height == (int)pathBounds.Size.Height)
            {
                DrawImage(shadowCache[item], bounds);
                return;
            }

            // Example: a 100x50 item with ShadowRadius 5 and ShadowSize 3x3 gives a 113x63 bitmap,
            // leaving a 5-pixel margin on each side for the blur to spread into.
            Bitmap bitmap = new Bitmap((int)pathBounds.Size.Width, (int)pathBounds.Size.Height);
            Graphics g = System.Drawing.Graphics.FromImage(bitmap);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // The shadow shape is filled at alpha 100 with the style's shadow color before the
            // blur softens its edges.
            g.FillPath(new SolidBrush(Color.FromArgb(100, style.ShadowColor)), path);
            QuickBitmap quickBitmap = new QuickBitmap(bitmap);
            quickBitmap.GaussianBlur(style.ShadowRadius);

            DrawImage(bitmap, bounds);

            // The old bitmap is disposed before it is replaced, so only one bitmap per item is
            // held.
            if (shadowCache.ContainsKey(item))
            {
                shadowCache[item].Dispose();
                shadowCache[item] = bitmap;
            }
            else
                shadowCache.Add(item, bitmap);
        }
        #endregion

        #region Shadow Bounds Computing
        /// <summary>
        /// Where the shadow bitmap lands in diagram space: shifted by ShadowOffset, pulled back by
        /// ShadowRadius, and grown by ShadowSize plus twice the radius. For bounds 10,10,100,50,
        /// offset 4,4, radius 5 and size 3x3 this is 9,9,113,63.
        /// </summary>
        public RectangleF GetShadowBounds(RectangleF bounds, ItemStyle style)
        {
            return new RectangleF(bounds.X + style.ShadowOffset.X - style.ShadowRadius,
                                  bounds.Y + style.ShadowOffset.Y - style.ShadowRadius,
                                  bounds.Width + style.ShadowSize.Width + style.ShadowRadius * 2,
                                  bounds.Height + style.ShadowSize.Height + style.ShadowRadius * 2);
        }

        /// <summary>
        /// Same size as GetShadowBounds but at the origin; this is the bitmap's own rectangle.
        /// </summary>
        public RectangleF GetShadowBitmapBounds(RectangleF bounds, ItemStyle style)
        {
            return new RectangleF(0,
                                  0,
                                  bounds.Width + style.ShadowSize.Width + style.ShadowRadius * 2,
                                  bounds.Height + style.ShadowSize.Height + style.ShadowRadius * 2);
        }

        /// <summary>
        /// The shape inside the bitmap, inset by ShadowRadius from the top-left and grown by
        /// ShadowSize; in the example above 5,5,103,53.
        /// </summary>
        public RectangleF GetShadowGraphicPathBounds(RectangleF bounds, ItemStyle style)
        {
            return new RectangleF(style.ShadowRadius,
                                  style.ShadowRadius,
                                  bounds.Width + style.ShadowSize.Width,
                                  bounds.Height + style.ShadowSize.Height);
        }
        #endregion

        /// <summary>
        /// Gives a shape a rounded look by laying two radial gradients over it in screen space: a
        /// dark spot a quarter of the way in from the top-left and a light spot a quarter of the
        /// way in from the bottom-right, each fading to transparent at the outline.
        /// </summary>
        public void Fill3DPath(ItemStyle Style, GraphicsPath path, RectangleF bounds)
        {
            GraphicsPath screenPath = (GraphicsPath)path.Clone();
            Matrix matrix = new Matrix();
            matrix.Translate(-drawArea.X, -drawArea.Y);
            matrix.Scale(zoom, zoom);
            screenPath.Transform(matrix);
            // Bounds are converted too, so the two highlight centers are placed in the same pixel
            // space as the transformed path.
            bounds = RectangleToScreen(bounds);
            PathGradientBrush black = new PathGradientBrush(screenPath);
            black.WrapMode = WrapMode.Clamp;
            black.SurroundColors = new []{ Color.Transparent };
            black.CenterColor = Color.FromArgb(70, Color.Black);
            black.CenterPoint = new PointF(bounds.X + bounds.Width / 4, bounds.Y + bounds.Height / 4);
            // The solid core of each highlight is 10% of the path's size at zoom 1 and grows with
            // zoom.
            black.FocusScales = new PointF((float)(0.1 * zoom), (float)(0.1 * zoom));
            Graphics.FillPath(black, screenPath);
            PathGradientBrush white = new PathGradientBrush(screenPath);
            white.WrapMode = WrapMode.Clamp;
            white.SurroundColors = new [] {Color.Transparent};
            white.CenterColor = Color.FromArgb(100, Color.White);
            white.CenterPoint = new PointF(bounds.Right - bounds.Width / 4, bounds.Bottom - bounds.Height / 4);
            white.FocusScales = new PointF((float)(0.1*zoom), (float)(0.1*zoom));
            Graphics.FillPath(white, screenPath);
        }

        /// <summary>
        /// Fills an ellipse with the style's background. Equal colors or Draft quality give a plain
        /// fill; otherwise BackgroundType chooses a solid or linear gradient fill, and Best adds
        /// the 3D and gloss overlays.
        /// </summary>
        public void DrawEllipseBackground(ItemStyle style, RectangleF bounds)
        {
            if (style.BackgroundColor == style.BackgroundColor2 || RenderingQuality == RenderingQuality.Draft)
            {
                FillEllipse(new SolidBrush(style.BackgroundColor), bounds);
            }
            else
                switch (style.BackgroundType)
                {
                    case BackgroundType.Solid:
                        FillEllipse(new SolidBrush(style.BackgroundColor), bounds);
                        break;
                    case BackgroundType.HorizontalLinearGradient:
                        FillGradientEllipse(style.BackgroundColor, style.BackgroundColor2, LinearGradientMode.Horizontal, bounds);
                        break;
                    case BackgroundType.VerticalLinearGradient:
                        FillGradientEllipse(style.BackgroundColor, style.BackgroundColor2, LinearGradientMode.Vertical, bounds);
                        break;
                    case BackgroundType.BackwardDiagonalGradient:
                        FillGradientEllipse(style.BackgroundColor, style.BackgroundColor2, LinearGradientMode.BackwardDiagonal, bounds);
                        break;
                    case BackgroundType.ForwardDiagonalGradient:
                        FillGradientEllipse(style.BackgroundColor, style.BackgroundColor2, LinearGradientMode.ForwardDiagonal, bounds);
                        break;
                    default:
                        break;
                }
            if (RenderingQuality == RenderingQuality.Best)
            {
                if (style.GlossThreeDEffect)
                {
                    GraphicsPath path = GetEllipsePath(bounds);
                    Fill3DPath(style, path, bounds);
                }
                if (style.GlossEffect)
                {
                    // The current clip is saved so it can be restored after the gloss is clipped
                    // to the ellipse.
                    Region clip = Graphics.Clip;
                    // The clip path is built from screen bounds because SetClip works directly on
                    // the surface, unlike the converting fill helpers.
                    Graphics.SetClip(GetEllipsePath(RectangleToScreen(bounds)));
                    GraphicsPath glossPath = DrawingUtils.GetGlossPath(bounds);
                    FillGradientPath(Color.FromArgb(140, Color.White), Color.FromArgb(40, Color.White), glossPath.GetBounds(),
                                     LinearGradientMode.Vertical, glossPath);
                    Graphics.ResetClip();
                    Graphics.Clip = clip;
                }
            }
        }

        /// <summary>
        /// Truncates the bounds to whole units before adding the ellipse.
        /// </summary>
        private GraphicsPath GetEllipsePath(RectangleF bounds)
        {
            GraphicsPath path = new GraphicsPath();
            path.AddEllipse(Rectangle.Truncate(bounds));
            return path;
        }

        /// <summary>
        /// Same choice of fill as the ellipse version, for an arbitrary path in diagram
        /// coordinates; bounds sets the gradient's extent.
        /// </summary>
        public void DrawPathBackground(ItemStyle style, GraphicsPath path, RectangleF bounds)
        {
            if (style.BackgroundColor == style.BackgroundColor2 || RenderingQuality == RenderingQuality.Draft)
            {
                FillPath(new SolidBrush(style.BackgroundColor), path);
            }
            else
                switch (style.BackgroundType)
                {
                    case BackgroundType.Solid:
                        FillPath(new SolidBrush(style.BackgroundColor), path);
                        break;
                    case BackgroundType.HorizontalLinearGradient:
                        FillGradientPath(style.BackgroundColor, style.BackgroundColor2, bounds, LinearGradientMode.Horizontal, path);
                        break;
                    case BackgroundType.VerticalLinearGradient:
                        FillGradientPath(style.BackgroundColor, style.BackgroundColor2, bounds, LinearGradientMode.Vertical, path);
                        break;
                    case BackgroundType.BackwardDiagonalGradient:
                        FillGradientPath(style.BackgroundColor, style.BackgroundColor2, bounds, LinearGradientMode.BackwardDiagonal, path);
                        break;
                    case BackgroundType.ForwardDiagonalGradient:
                        FillGradientPath(style.BackgroundColor, style.BackgroundColor2, bounds, LinearGradientMode.ForwardDiagonal, path);
                        break;
                    default:
                        break;
                }
            if (RenderingQuality == RenderingQuality.Best)
            {
                if (style.GlossThreeDEffect)
                    Fill3DPath(style, path, bounds);
                if (style.GlossEffect)
                {
                    Region clip = Graphics.Clip;
                    // The clip path is converted to screen space by hand, the same way FillPath
                    // does, because SetClip takes screen coordinates.
                    GraphicsPath screenPath = (GraphicsPath)path.Clone();
                    Matrix matrix = new Matrix();
                    matrix.Translate(-drawArea.X, -drawArea.Y);
                    matrix.Scale(zoom, zoom);
                    screenPath.Transform(matrix);
                    Graphics.SetClip(screenPath);
                    // The gloss shape is built from the path's own bounds rather than from the
                    // bounds argument.
                    GraphicsPath glossPath = DrawingUtils.GetGlossPath(path.GetBounds());
                    FillGradientPath(Color.FromArgb(140, Color.White), Color.FromArgb(40, Color.White), glossPath.GetBounds(),
                                     LinearGradientMode.Vertical, glossPath);
                    Graphics.ResetClip();
                    Graphics.Clip = clip;
                }
            }
        }

        /// <summary>
        /// Same choice of fill as the other background helpers, for an axis-aligned rectangle.
        /// </summary>
        public void DrawRectangleBackground(ItemStyle style, RectangleF bounds)
        {
            if (style.BackgroundColor == style.BackgroundColor2 || RenderingQuality == RenderingQuality.Draft)
            {
                FillRectangle(new SolidBrush(style.BackgroundColor), bounds);
            }
            else
                switch (style.BackgroundType)
                {
                    case BackgroundType.Solid:
                        FillRectangle(new SolidBrush(style.BackgroundColor), bounds);
                        break;
                    case BackgroundType.HorizontalLinearGradient:
                        FillGradientRectangle(style.BackgroundColor, style.BackgroundColor2, LinearGradientMode.Horizontal, bounds);
                        break;
                    case BackgroundType.VerticalLinearGradient:
                        FillGradientRectangle(style.BackgroundColor, style.BackgroundColor2, LinearGradientMode.Vertical, bounds);
                        break;
                    case BackgroundType.BackwardDiagonalGradient:
                        FillGradientRectangle(style.BackgroundColor, style.BackgroundColor2, LinearGradientMode.BackwardDiagonal, bounds);
                        break;
                    case BackgroundType.ForwardDiagonalGradient:
                        FillGradientRectangle(style.BackgroundColor, style.BackgroundColor2, LinearGradientMode.ForwardDiagonal, bounds);
                        break;
                    default:
                        break;
                }
            if (RenderingQuality == RenderingQuality.Best)
            {
                if (style.GlossThreeDEffect)
                {
                    // Builds a rectangle path in diagram units for Fill3DPath, which converts it
                    // to screen space itself.
                    GraphicsPath path = new GraphicsPath();
                    path.AddRectangle(Rectangle.Truncate(bounds));
                    Fill3DPath(style, path, bounds);
                }
                if (style.GlossEffect)
                {
                    // Unlike the ellipse, path and polygon versions, this gloss is drawn without
                    // changing the clip.
                    GraphicsPath path = DrawingUtils.GetGlossPath(bounds);
                    FillGradientPath(Color.FromArgb(140, Color.White), Color.FromArgb(40, Color.White), path.GetBounds(),
                                     LinearGradientMode.Vertical, path);
                } 
            }
        }

        /// <summary>
        /// Truncates the bounds to whole units before converting and stroking with the style's
        /// border pen.
        /// </summary>
        public void DrawEllipseBorder(ItemStyle style, RectangleF bounds)
        {
            DrawEllipse(style.BorderPen, Rectangle.Truncate(bounds));
        }

        /// <summary>
        /// Only the path is used; bounds is not read.
        /// </summary>
        public void DrawPathBorder(ItemStyle style, GraphicsPath path, RectangleF bounds)
        {
            DrawPath(style.BorderPen, path);
        }

        public void DrawRectangleBorder(ItemStyle style, RectangleF bounds)
        {
            DrawRectangle(style.BorderPen, Rectangle.Truncate(bounds));
        }

        /// <summary>
        /// Draws an ellipse shadow. Draft draws none; a Plain shadow type or Normal quality draws a
        /// solid offset ellipse; a Smooth shadow type at Best quality builds the blurred bitmap
        /// through DrawSmoothShadow.
        /// </summary>
        public void DrawEllipseShadow(ConcreteDiagramItem item, ItemStyle style, RectangleF bounds)
        {
            if (style.ShadowVisible && RenderingQuality != RenderingQuality.Draft)
            {
                if (style.ShadowType == ShadowType.Plain || RenderingQuality != RenderingQuality.Best)
                    FillEllipse(style.ShadowBrush, DrawingUtils.OffsetRectangle(bounds, style.ShadowOffset));
                else if (style.ShadowType == ShadowType.Smooth)
                {
                    RectangleF shadowPathRectangle = GetShadowGraphicPathBounds(bounds, style);
                    GraphicsPath path = new GraphicsPath();
                    // The ellipse sits in bitmap-local coordinates inset by ShadowRadius, so the
                    // blur has room on every side.
                    path.AddEllipse(shadowPathRectangle);
                    DrawSmoothShadow(item, style, path, GetShadowBitmapBounds(bounds, style), GetShadowBounds(bounds, style));
                }
            }
        }

        /// <summary>
        /// Path version of the shadow choice; the path is in diagram coordinates.
        /// </summary>
        public void DrawPathShadow(ConcreteDiagramItem item, ItemStyle style, GraphicsPath path, RectangleF bounds)
        {
            if (style.ShadowVisible && RenderingQuality != RenderingQuality.Draft)
            {
                if (style.ShadowType == ShadowType.Plain || RenderingQuality != RenderingQuality.Best)
                    FillPath(style.ShadowBrush, DrawingUtils.OffsetPath(path, style.ShadowOffset));
                else if (style.ShadowType == ShadowType.Smooth)
                {
                    GetShadowGraphicPathBounds(bounds, style);
                    DrawSmoothShadow(item, style,
                        DrawingUtils.OffsetAndInflatePath(path,
                        new PointF(style.ShadowRadius - bounds.X, style.ShadowRadius - bounds.Y), style.ShadowSize),
                        GetShadowBitmapBounds(bounds, style), GetShadowBounds(bounds, style));
                }
            }
        }

        /// <summary>
        /// Rectangle version of the shadow choice, building the blurred shape from
        /// GetShadowGraphicPathBounds.
        /// </summary>
        public void DrawRectangleShadow(ConcreteDiagramItem item, ItemStyle style, RectangleF bounds)
        {
            if (style.ShadowVisible && RenderingQuality != RenderingQuality.Draft)
            {
                if (style.ShadowType == ShadowType.Plain || RenderingQuality != RenderingQuality.Best)
                    FillRectangle(style.ShadowBrush, DrawingUtils.OffsetRectangle(bounds, style.ShadowOffset));
                else if (style.ShadowType == ShadowType.Smooth)
                {
                    RectangleF shadowPathRectangle = GetShadowGraphicPathBounds(bounds, style);
                    GraphicsPath path = new GraphicsPath();
                    path.AddRectangle(shadowPathRectangle);
                    DrawSmoothShadow(item, style, path, GetShadowBitmapBounds(bounds, style), GetShadowBounds(bounds, style));
                }
            }
        }

        /// <summary>
        /// Polygon version; the plain shadow is the outline moved by ShadowOffset and filled with
        /// the shadow brush.
        /// </summary>
        public void DrawPolygonShadow(ConcreteDiagramItem item, ItemStyle style, PointF[] outline, RectangleF bounds)
        {
            if (style.ShadowVisible && RenderingQuality != RenderingQuality.Draft)
            {
                if (style.ShadowType == ShadowType.Plain || RenderingQuality != RenderingQuality.Best)
                    FillPolygon(style.ShadowBrush, DrawingUtils.OffsetPoints(outline, style.ShadowOffset));
                else if (style.ShadowType == ShadowType.Smooth)
                {
                    GetShadowGraphicPathBounds(bounds, style);
                    GraphicsPath path = new GraphicsPath();
                    // Moves the outline into bitmap-local coordinates, the same way as the path
                    // version, and grows it by ShadowSize relative to bounds.
                    PointF[] points = DrawingUtils.OffsetAndInflatePoints(outline,
                        new PointF(style.ShadowRadius - bounds.X, style.ShadowRadius - bounds.Y), style.ShadowSize, bounds);
                    path.AddPolygon(points);
                    DrawSmoothShadow(item, style, path, GetShadowBitmapBounds(bounds, style), GetShadowBounds(bounds, style));
                }
            }
        }

        /// <summary>
        /// Same choice of fill as the other background helpers, for a polygon outline in diagram
        /// coordinates.
        /// </summary>
        public void DrawPolygonBackground(ItemStyle style, PointF[] outline, RectangleF bounds)
        {
            if (style.BackgroundColor == style.BackgroundColor2 || RenderingQuality == RenderingQuality.Draft)
            {
                FillPolygon(new SolidBrush(style.BackgroundColor), outline);
            }
            else
                switch (style.BackgroundType)
                {
                    case BackgroundType.Solid:
                        FillPolygon(new SolidBrush(style.BackgroundColor), outline);
                        break;
                    case BackgroundType.HorizontalLinearGradient:
                        FillGradientPolygon(style.BackgroundColor, style.BackgroundColor2, LinearGradientMode.Horizontal, bounds, outline);
                        break;
                    case BackgroundType.VerticalLinearGradient:
                        FillGradientPolygon(style.BackgroundColor, style.BackgroundColor2, LinearGradientMode.Vertical, bounds, outline);
                        break;
                    case BackgroundType.BackwardDiagonalGradient:
                        FillGradientPolygon(style.BackgroundColor, style.BackgroundColor2, LinearGradientMode.BackwardDiagonal, bounds, outline);
                        break;
                    case BackgroundType.ForwardDiagonalGradient:
                        FillGradientPolygon(style.BackgroundColor, style.BackgroundColor2, LinearGradientMode.ForwardDiagonal, bounds, outline);
                        break;
                    default:
                        break;
                }
            if (RenderingQuality == RenderingQuality.Best)
            {
                if (style.GlossThreeDEffect)
                {
                    GraphicsPath path = new GraphicsPath();
                    path.AddPolygon(outline);
                    Fill3DPath(style, path, bounds);
                }
                if (style.GlossEffect)
                {
                    Region clip = Graphics.Clip;
                    GraphicsPath path = new GraphicsPath();
                    // The outline is converted to screen points here because SetClip works
                    // directly on the surface.
                    path.AddPolygon(PointsToScreen(outline));
                    Graphics.SetClip(path);
                    GraphicsPath glossPath = DrawingUtils.GetGlossPath(bounds);
                    FillGradientPath(Color.FromArgb(140, Color.White), Color.FromArgb(40, Color.White), glossPath.GetBounds(),
                                     LinearGradientMode.Vertical, glossPath);
                    Graphics.ResetClip();
                    Graphics.Clip = clip;
                }
            }
        }

        /// <summary>
        /// Only the outline is used; bounds is not read.
        /// </summary>
        public void DrawPolygonBorder(ItemStyle style, PointF[] outline, RectangleF bounds)
        {
            DrawPolygon(style.BorderPen, outline);
        }

        /// <summary>
        /// Marks the field under the mouse with a translucent blue fill and a white dashed outline,
        /// drawn straight on the surface after converting rect from diagram units.
        /// </summary>
        public void DrawHoverField(Rectangle rect)
        {
            using (Pen bp = new Pen(Color.FromArgb(200, Color.White), 1) {DashStyle = DashStyle.Dash})
            using (Brush brush = new SolidBrush(Color.FromArgb(100, Color.DodgerBlue)))
            {
                Rectangle screenRect = RectangleToScreen(rect);
                Graphics.FillRectangle(brush, screenRect);

                rect.Inflate(-2, -2);

                Graphics.DrawRectangle(bp, screenRect);
            }
        }

        /// <summary>
        /// Measures with the stereotype font, limited to maxWidth (truncated to whole pixels) when
        /// the style wraps other texts, and as one unbroken line otherwise.
        /// </summary>
        public SizeF MeasureStereotypeString(ItemStyle style, string text, float maxWidth)
        {
            if (style.WrapOtherTexts)
                return Graphics.MeasureString(text, style.StereotypeFont, (int)maxWidth);
            else
                return Graphics.MeasureString(text, style.StereotypeFont);
        }

        /// <summary>
        /// Name text follows its own wrapping flag, WrapNameText, instead of WrapOtherTexts.
        /// </summary>
        public SizeF MeasureNameString(ItemStyle style, string text, float maxWidth)
        {
            if (style.WrapNameText)
                return Graphics.MeasureString(text, style.NameFont, (int)maxWidth);
            else
                return Graphics.MeasureString(text, style.NameFont);
        }

        /// <summary>
        /// Measures general text with the style's TextFont under the WrapOtherTexts rule.
        /// </summary>
        public SizeF MeasureOtherString(ItemStyle style, string text, float maxWidth)
        {
            if (style.WrapOtherTexts)
                return Graphics.MeasureString(text, style.TextFont, (int)maxWidth);
            else
                return Graphics.MeasureString(text, style.TextFont);
        }

        /// <summary>
        /// Draws an inner frame with the border pen, truncating the bounds to whole units.
        /// </summary>
        public void DrawInnerRectangle(ItemStyle style, RectangleF bounds)
        {
            DrawRectangle(style.BorderPen, Rectangle.Truncate(bounds));
        }

        /// <summary>
        /// Draws a thumbnail of a linked diagram inside bounds, creating it through
        /// PngDiagramExporter only when no cached thumbnail of the needed size exists.
        /// </summary>
        public void DrawAssignedDiagram(Diagram diagram, RectangleF bounds)
        {
            if (bounds.Width <= 0 || bounds.Height <= 0)
                return;

            // Both sides are rounded up to the next whole step and both come from bounds.Width:
            // width 200 gives 2 * 120 = 240 wide and 3 * 90 = 270 high. Small resizes inside one
            // step keep the same size and so reuse the cache.
            Size thumbSize = new Size((int) (Math.Floor(bounds.Width / 120) + 1)* 120, (int) (Math.Floor(bounds.Width / 90) + 1)*90);
            if (diagramThumbnailsCache.ContainsKey(diagram)
                && diagramThumbnailsCache[diagram].Width == thumbSize.Width
                && diagramThumbnailsCache[diagram].Height == thumbSize.Height)
            {
                DrawImage(diagramThumbnailsCache[diagram], bounds);
                return;
            }

            // The previous thumbnail is disposed before it is replaced, so one bitmap is held per
            // diagram.
            Bitmap thumbnail = (Bitmap)PngDiagramExporter.GetThumbnail(diagram, thumbSize);
            if (diagramThumbnailsCache.ContainsKey(diagram))
            {
                diagramThumbnailsCache[diagram].Dispose();
                diagramThumbnailsCache[diagram] = thumbnail;
            }
            else
                diagramThumbnailsCache.Add(diagram, thumbnail);
            DrawImage(diagramThumbnailsCache[diagram], bounds);
        }

        /// <summary>
        /// Strokes an arc with the style's border pen; the angles are in degrees and are passed on
        /// unchanged, and only the bounds are converted.
        /// </summary>
        internal void DrawArc(ItemStyle Style, RectangleF bounds, float startAngle, float sweepAngle)
        {
            RectangleF screenBounds = RectangleToScreen(bounds);
            if (screenBounds.Width > 0 && screenBounds.Height > 0)
                Graphics.DrawArc(Style.BorderPen, screenBounds, startAngle, sweepAngle);
        }
    }
}
