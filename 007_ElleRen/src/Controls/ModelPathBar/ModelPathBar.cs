/*
 * Shows a breadcrumb bar listing the chain of project items from the top of the project down to
 * the navigated item. Setting NavigatedItem walks upward through GetParent to build the PathItem
 * list, then CalculateBounds measures each name and fits the rectangles into the control's width.
 * OnPaint draws each item in normal, hover or active style, then draws a collapse triangle. The
 * mouse handlers keep hover and press state in shared fields: clicking an item's text raises
 * Navigate, and clicking its separator opens a drop-down of child items whose choices are
 * forwarded as Navigate. The collapse toggle moves the control between two containers and raises
 * CollapsedChanged.
 */
using GarreTix.Common.Drawing;
using GarreTix.Common.Gui.Rendering;
using ElleRen.Core.Projecting;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace ElleRen.Controls.ModelPathBar
{
    public class ModelPathBar : UserControl
    {
        public delegate void NavigateEventHandler(object sender, NavigationEventArgs e);

        /// <summary>
        /// Used by every DrawString call here. It centers a name in its text rectangle on a single
        /// line and ends it with an ellipsis when the rectangle is too narrow.
        /// </summary>
        private StringFormat sf = new StringFormat()
        {
            Alignment = StringAlignment.Center,
            LineAlignment = StringAlignment.Center,
            Trimming = StringTrimming.EllipsisCharacter,
            FormatFlags = StringFormatFlags.NoWrap,
        };

        private bool hoverCollapseButton = false;
        /// <summary>
        /// Item under the mouse pointer, changed only through SetHoverPathItem (or directly cleared
        /// by Menu_Closed and OnLeave); null when the pointer is over no item.
        /// </summary>
        private PathItem hoverPathItem;
        /// <summary>
        /// Item whose drop-down menu is open; OnPaint draws it in the active style, ahead of hover,
        /// until Menu_Closed or OnLeave clears it.
        /// </summary>
        private PathItem activePathItem;
        /// <summary>
        /// Which part of hoverPathItem the pointer is over, updated by SetSubHover; these flags are
        /// only read while hoverPathItem is non-null.
        /// </summary>
        private bool textHover;
        private bool separatorHover;
        /// <summary>
        /// Set when a separator is clicked and cleared on mouse up or LeaveHover; while set, the
        /// hovered item's arrow is drawn pointing down.
        /// </summary>
        private bool pressedSeparator;
        /// <summary>
        /// Ordered from the topmost ancestor at index 0 to the navigated item last. ResolvePath
        /// replaces the list instance rather than clearing it.
        /// </summary>
        private List<PathItem> pathItems = new List<PathItem>();
        private IIdentifiableProjectItem navigatedItem;

        // Colors
        private Color textColor = Color.White;

        private Color arrowColor = Color.FromArgb(100, Color.White);
        private Color hoverArrowColor = Color.FromArgb(100, Color.Black);

        /// <summary>
        /// Computed in CalculateBounds; used for the mouse hit test, for partial repaints and as
        /// the base for the drawn triangle.
        /// </summary>
        private Rectangle collapseButtonBounds;

        private bool isCollapsed;

        private IContainer components = null;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IIdentifiableProjectItem NavigatedItem
        {
            get { return navigatedItem; }
            // ResolvePath must run before CalculateBounds, because the layout is computed for
            // whatever list pathItems holds at that moment.
            set
            {
                navigatedItem = value;
                ResolvePath();
                CalculateBounds();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Control CollapsedContainer { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Control ExpandedContainer { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool IsCollapsed
        {
            get
            {
                return isCollapsed;
            }
            // Acts only on an actual change. Assigning Parent fires OnParentChanged, which leaves
            // ExpandedContainer alone when moving into CollapsedContainer (unless it was null) and
            // sets it to the same container when moving back.
            set
            {
                if (isCollapsed != value)
                {
                    isCollapsed = value;
                    if (isCollapsed)
                    {
                        Parent = CollapsedContainer;
                        SendToBack();
                    }
                    else
                    {
                        Parent = ExpandedContainer;
                        SendToBack();
                    }
                    OnCollapsedChanged(EventArgs.Empty);
                }
            }
        }



        public event NavigateEventHandler Navigate;

        /// <summary>
        /// Raises Navigate synchronously and only when at least one handler is attached.
        /// </summary>
        private void OnNavigate(NavigationEventArgs e)
        {
            if (Navigate != null)
                Navigate(this, e);
        }

        public event EventHandler CollapsedChanged;

        private void OnCollapsedChanged(EventArgs e)
        {
            if (CollapsedChanged != null)
                CollapsedChanged(this, e);
        }

        /// <summary>
        /// The wrapper blocks adding or removing items, but the PathItem objects stay mutable. A
        /// wrapper obtained earlier keeps showing the old list after ResolvePath swaps in a new
        /// one.
        /// </summary>
        public ReadOnlyCollection<PathItem> PathItems
        {
            get { return pathItems.AsReadOnly(); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color TextColor
        {
            get { return textColor; }
            set { textColor = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color ArrowColor
        {
            get { return arrowColor; }
            set { arrowColor = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color HoverArrowColor
        {
            get { return hoverArrowColor; }
            set { hoverArrowColor = value; }
        }

        public ModelPathBar()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

        }

        /// <summary>
        /// Records any new parent other than CollapsedContainer as the place to return to when
        /// expanded. For example, placing the bar in panel P sets ExpandedContainer to P. If
        /// ExpandedContainer is still null, even the collapsed container is taken.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (Parent != CollapsedContainer ||
                ExpandedContainer == null)
            {
                ExpandedContainer = Parent;
            }
        }

        /// <summary>
        /// Adds the leaf first and inserts each ancestor at the front. For example, diagram D in
        /// folder B inside top-level folder A yields [ProjectRoot, A, B, D]. The loop ends when
        /// GetParent returns null, which happens for a ProjectRoot; a null navigated item leaves
        /// the list empty.
        /// </summary>
        private void ResolvePath()
        {
            pathItems = new List<PathItem>();
            if (navigatedItem != null)
            {
                pathItems.Add(new PathItem(
                    navigatedItem));

                IIdentifiableProjectItem parent = GetParent(navigatedItem);
                while (parent != null)
                {
                    pathItems.Insert(0, new PathItem(parent));
                    parent = GetParent(parent);
                }
            }
        }

        /// <summary>
        /// The type checks run in order, so an item matching several types takes the first branch.
        /// A top-level folder gets a new ProjectRoot wrapping its project, and the cast to
        /// IProjectOwned throws if the folder does not implement it. A model element whose
        /// repository is neither a folder nor a diagram, and any unmatched type, ends the path with
        /// null.
        /// </summary>
        private IIdentifiableProjectItem GetParent(IIdentifiableProjectItem item)
        {
            Diagram diagram = item as Diagram;
            if (diagram != null)
                return diagram.Folder;

            Folder folder = item as Folder;
            if (folder != null)
            {
                IIdentifiableProjectItem parentFolder = folder.ParentFolder;
                if (parentFolder != null)
                    return parentFolder;
                else
                    return new ProjectRoot(
                        ((IProjectOwned)item).Project);
            }

            ModelElement modelElement = item as ModelElement;
            if (modelElement != null)
            {
                Folder repositoryFolder = modelElement.Repository as Folder;
                if (repositoryFolder != null)
                    return repositoryFolder;

                Diagram repositoryDiagram = modelElement.Repository as Diagram;
                if (repositoryDiagram != null)
                    return repositoryDiagram;

                return null;
            }

            IConcreteDiagramElement conc = item as IConcreteDiagramElement;
            if (conc != null)
                return conc.ParentDiagram;

            return null;
        }

        /// <summary>
        /// Item widths are fitted to ClientSize.Width, so the layout is recomputed on every resize.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            CalculateBounds();
            Invalidate();
        }

        /// <summary>
        /// The first pass lays items left to right at natural width: the name width rounded up,
        /// plus extraWidth, plus separatorWidth, followed by a gap of 2. If Scale returned its
        /// input, a 40.3 px name gives 41+10+15 = 66 wide, and the next item starts at 3+66+2 = 71.
        /// </summary>
        private void CalculateBounds()
        {
            using (Graphics g = CreateGraphics())
            {
                int padding = ApplicationRenderer.Scale(3, this);
                int separatorWidth = ApplicationRenderer.Scale(15, this);
                int x = padding;
                int extraWidth = ApplicationRenderer.Scale(10, this);
                int height = ClientSize.Height - padding * 2;
                foreach (PathItem pathItem in pathItems)
                {

                    int width = (int)(Math.Ceiling(
                        g.MeasureString(pathItem.Name, Font).Width)) + extraWidth;

                    pathItem.Bounds = new Rectangle(
                        x, padding,
                        width + separatorWidth, height);

                    x = pathItem.Bounds.Right + ApplicationRenderer.Scale(2, this);
                }
                if (pathItems.Count > 0)
                {
                    List<Rectangle> boundsList = pathItems.Select(
                        t => t.Bounds).ToList();
                    bool tooSmall;
                    // Shrinks the stacked rectangles toward a 70-unit minimum so they fit within
                    // ClientSize.Width; the tooSmall result is not used.
                    boundsList = DrawingUtils.FitHorizontallyStackedRectangles(
                        boundsList,
                        ApplicationRenderer.Scale(70, this),
                        ClientSize.Width, out tooSmall);

                    for (int i = 0; i < pathItems.Count; i++)
                    {
                        PathItem pathItem = pathItems[i];
                        pathItem.Bounds = boundsList[i];
                        // The text part spans the left of the fitted bounds and the separator
                        // takes its rightmost separatorWidth pixels. Both take their y and height
                        // from padding rather than from the fitted rectangle.
                        pathItem.TextBounds = new Rectangle(
                            pathItem.Bounds.X,
                            padding,
                            pathItem.Bounds.Width - separatorWidth,
                            height);
                        pathItem.SeparatorBounds = new Rectangle(
                            pathItem.Bounds.Right - separatorWidth,
                            padding,
                            separatorWidth, height);
                    }

                    // The last item has no separator
                    PathItem last = pathItems.Last();
                    last.Bounds = new Rectangle(
                        last.Bounds.X, last.Bounds.Y,
                        last.Bounds.Width - last.SeparatorBounds.Width,
                        last.Bounds.Height);
                    // An empty rectangle makes DrawSeparator skip the last item and makes the
                    // separator hit test in SetSubHover never match, so the last item has no menu.
                    last.SeparatorBounds = Rectangle.Empty;
                }

                // Calculate collapse button bounds
                int buttonSize = ApplicationRenderer.Scale(15, this);
                collapseButtonBounds = new Rectangle(
                    Bounds.Right - buttonSize - padding,
                    padding,
                    buttonSize, height);
            }
        }

        /// <summary>
        /// When collapsed, only the collapse button is drawn. The active style takes precedence
        /// over hover, so the item with an open menu stays highlighted.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.HighQuality;

            if (!IsCollapsed)
                foreach (PathItem pathItem in pathItems)
                {
                    if (pathItem == activePathItem)
                        DrawPathItemActive(g, pathItem);
                    else if (pathItem == hoverPathItem)
                        DrawPathItemHover(g, pathItem);
                    else
                        DrawPathItem(g, pathItem);
                }

            DrawCollapseButton(g);
        }

        private void DrawCollapseButton(Graphics g)
        {
            // The triangle is inset by 8 scaled pixels on each side. It points left while
            // collapsed and right while expanded.
            Rectangle rect = DrawingUtils.InflateRectangle(
                collapseButtonBounds, ApplicationRenderer.Scale(-8, this));
            Point[] points;
            if (isCollapsed)
                points = DrawingUtils.GetLeftTriangle(rect);
            else
                points = DrawingUtils.GetRightTriangle(rect);
            if (hoverCollapseButton)
            {
                g.FillPolygon(Brushes.White, points);
            }
            else
            {
                g.FillPolygon(
                    new SolidBrush(Color.FromArgb(128, Color.White)), points);
            }
        }

        /// <summary>
        /// Any mouse button triggers this, since e.Button is not checked. The collapse button takes
        /// priority; otherwise hover state is recomputed from the click point so the hit test does
        /// not rely on earlier move events. A text hit navigates, and a separator hit marks the
        /// arrow pressed and opens the menu.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (collapseButtonBounds.Contains(e.Location))
            {
                ToggleCollapsed();
            }
            else
            {
                SetHoverPathItem(GetPathItemAt(e.Location));
                SetSubHover(e.Location);

                if (hoverPathItem != null)
                {
                    if (textHover)
                        NavigateToPath(hoverPathItem);
                    if (separatorHover)
                    {
                        pressedSeparator = true;
                        OpenMenu(hoverPathItem);
                    }
                    if (hoverPathItem != null)
                        Invalidate(hoverPathItem.Bounds);
                }
            }
        }

        private void ToggleCollapsed()
        {
            IsCollapsed = !IsCollapsed;
        }

        /// <summary>
        /// Folders list their nested folders followed by their diagrams, merged with Union, which
        /// drops duplicates. A ProjectRoot lists its project's folders. Any other item yields an
        /// empty list, so no new menu is shown. The previous menu is detached and disposed before
        /// each open, and a new one is placed below the item's bottom-left corner.
        /// </summary>
        private void OpenMenu(PathItem pathItem)
        {
            activePathItem = pathItem;
            Invalidate();
            IIdentifiableProjectItem item = pathItem.ProjectItem;
            List<IIdentifiableProjectItem> items = new List<IIdentifiableProjectItem>();
            Folder folder = item as Folder;
            if (folder != null)
            {
                IEnumerable<Folder> folders = folder.NestedFolders;
                IEnumerable<Diagram> diagrams = folder.Diagrams;
                items = folders.Select(x => (IIdentifiableProjectItem)x).Union(diagrams.Select(x => (IIdentifiableProjectItem)x)).ToList();
            }
            else
            {
                ProjectRoot root = item as ProjectRoot;
                if (root != null)
                {
                    IReadOnlyList<Folder> folders = root.Project.Folders;
                    items = folders.Select(x => (IIdentifiableProjectItem)x).ToList();
                }
            }

            if (menu != null)
            {
                menu.MenuItemClicked -= Menu_MenuItemClicked;
                menu.Dispose();
            }

            if (items.Count > 0)
            {
                Point screenPoint = PointToScreen(
                    new Point(pathItem.Bounds.X, pathItem.Bounds.Bottom));

                menu = new NewDiagramMenu.ProjectItemMenuDropDown(
                    items, screenPoint);
                menu.UpdateSize(this.DeviceDpi, Font);
                menu.MenuItemClicked += Menu_MenuItemClicked;
                menu.Closed += Menu_Closed;
                menu.Show(this,
                    new Point(
                        pathItem.Bounds.X, pathItem.Bounds.Bottom));
            }
        }

        NewDiagramMenu.ProjectItemMenuDropDown menu;

        /// <summary>
        /// Clearing both states and repainting the whole control returns the item to its normal
        /// style once the drop-down closes.
        /// </summary>
        private void Menu_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            activePathItem = null;
            hoverPathItem = null;
            Invalidate();
        }

        /// <summary>
        /// Re-raises the menu's choice as this control's Navigate event with the same arguments.
        /// </summary>
        private void Menu_MenuItemClicked(object sender, NavigationEventArgs e)
        {
            OnNavigate(e);
        }

        /// <summary>
        /// Releasing the button drops the pressed look so the arrow points right again; only the
        /// hovered item is repainted.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            pressedSeparator = false;
            if (hoverPathItem != null)
            {
                Invalidate(hoverPathItem.Bounds);
            }
        }

        private void NavigateToPath(PathItem pathItem)
        {
            if (pathItem == null)
                return;
            OnNavigate(new NavigationEventArgs(pathItem.ProjectItem));
        }

        /// <summary>
        /// Hover is tracked only while no button is held, so it stays fixed during a drag. Entering
        /// the collapse button clears all item hover through LeaveHover.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button == MouseButtons.None)
            {
                if (collapseButtonBounds.Contains(e.Location))
                {
                    LeaveHover();
                    hoverCollapseButton = true;
                    Invalidate(collapseButtonBounds);
                }
                else
                {
                    if (hoverCollapseButton)
                    {
                        hoverCollapseButton = false;
                        Invalidate(collapseButtonBounds);
                    }

                    SetHoverPathItem(GetPathItemAt(e.Location));
                    SetSubHover(e.Location);
                }
            }
        }

        /// <summary>
        /// Repaints the item only when the text or separator flag actually changes. With no hovered
        /// item the flags keep their old values, which nothing reads in that state.
        /// </summary>
        private void SetSubHover(Point location)
        {
            if (hoverPathItem != null)
            {
                bool newSeparatorHover = hoverPathItem.SeparatorBounds.Contains(location);
                bool newTextHover = hoverPathItem.TextBounds.Contains(location);
                if (newSeparatorHover != separatorHover || newTextHover != textHover)
                    Invalidate(hoverPathItem.Bounds);
                separatorHover = newSeparatorHover;
                textHover = newTextHover;
            }
        }

        /// <summary>
        /// Both the old and new items are invalidated, inflated by 2 pixels, so their rounded edges
        /// repaint fully.
        /// </summary>
        private void SetHoverPathItem(PathItem newHoverItem)
        {
            if (hoverPathItem != newHoverItem)
            {
                if (hoverPathItem != null)
                    Invalidate(DrawingUtils.InflateRectangle(hoverPathItem.Bounds, 2));
                hoverPathItem = newHoverItem;
                if (hoverPathItem != null)
                    Invalidate(DrawingUtils.InflateRectangle(hoverPathItem.Bounds, 2));
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            LeaveHover();
        }

        /// <summary>
        /// Resets every hover and press flag, and repaints the collapse button and the previously
        /// hovered item.
        /// </summary>
        private void LeaveHover()
        {
            if (hoverCollapseButton)
            {
                hoverCollapseButton = false;
                Invalidate(collapseButtonBounds);
            }
            pressedSeparator = false;
            separatorHover = false;
            textHover = false;
            SetHoverPathItem(null);
        }

        /// <summary>
        /// Losing focus clears the active and hover highlights and repaints everything.
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            activePathItem = null;
            hoverPathItem = null;
            Invalidate();
        }

        /// <summary>
        /// Returns the first item in path order whose full bounds, text and separator together,
        /// contain the point, or null.
        /// </summary>
        private PathItem GetPathItemAt(Point location)
        {
            foreach (PathItem pathItem in pathItems)
            {
                if (pathItem.Bounds.Contains(location))
                    return pathItem;
            }
            return null;
        }

        /// <summary>
        /// The normal style draws the name in textColor and the arrow in arrowColor, with no
        /// background.
        /// </summary>
        private void DrawPathItem(Graphics g, PathItem pathItem)
        {
            g.DrawString(
                pathItem.Name,
                Font,
                new SolidBrush(textColor),
                pathItem.TextBounds,
                sf);
            DrawSeparator(g, arrowColor, pathItem.SeparatorBounds, false);
        }

        /// <summary>
        /// Draws nothing for empty bounds, which is the case for the last item. Pressed arrows are
        /// a downward open triangle inset 5 horizontally and 16 vertically; otherwise a rightward
        /// one inset 10 on all sides, stroked 2 scaled pixels wide.
        /// </summary>
        private void DrawSeparator(Graphics g, Color color, Rectangle bounds, bool pressed)
        {
            if (bounds.IsEmpty)
                return;
            PointF[] points;
            if (pressed)
                points =
                    ShapeLibrary.GetDownOpenTrianglePoints(
                        DrawingUtils.InflateRectangle(bounds, ApplicationRenderer.Scale(new SizeF(-5, -16), this)));
            else
                points =
                    ShapeLibrary.GetRightOpenTrianglePoints(
                        DrawingUtils.InflateRectangle(bounds, ApplicationRenderer.Scale(-10, this)));
            g.DrawLines(new Pen(color, ApplicationRenderer.Scale(2, this)),
                points);
        }

        /// <summary>
        /// The whole item gets a translucent white rounded fill. The hovered part, text or
        /// separator, gets a second translucent fill on top, rounded only on its outer corners, so
        /// it looks brighter than the rest.
        /// </summary>
        private void DrawPathItemHover(Graphics g, PathItem pathItem)
        {
            int radius = ApplicationRenderer.Scale(4, this);
            GraphicsPath path = DrawingUtils.GetRoundRectPath(pathItem.Bounds, radius);
            g.FillPath(new SolidBrush(Color.FromArgb(128, Color.White)), path);


            if (textHover)
            {
                GraphicsPath textBoundsPath =
                    DrawingUtils.GetRoundRectPath(pathItem.TextBounds, radius, 0, radius, 0);
                g.FillPath(new SolidBrush(Color.FromArgb(128, Color.White)), textBoundsPath);
            }

            g.DrawString(
                pathItem.Name,
                Font,
                Brushes.Black,
                pathItem.TextBounds,
                sf);

            if (separatorHover)
            {
                GraphicsPath separatorPath =
                    DrawingUtils.GetRoundRectPath(pathItem.SeparatorBounds, 0, radius, 0, radius);
                g.FillPath(new SolidBrush(Color.FromArgb(128, Color.White)), separatorPath);
            }

            DrawSeparator(g, hoverArrowColor, pathItem.SeparatorBounds, pressedSeparator);
        }

        /// <summary>
        /// Matches the hover style with both parts highlighted and the arrow always pointing down,
        /// for as long as the menu is open.
        /// </summary>
        private void DrawPathItemActive(Graphics g, PathItem pathItem)
        {
            int radius = ApplicationRenderer.Scale(4, this);
            GraphicsPath path = DrawingUtils.GetRoundRectPath(pathItem.Bounds, radius);
            g.FillPath(new SolidBrush(Color.FromArgb(128, Color.White)), path);

            GraphicsPath textBoundsPath =
                DrawingUtils.GetRoundRectPath(pathItem.TextBounds, radius, 0, radius, 0);
            g.FillPath(new SolidBrush(Color.FromArgb(128, Color.White)), textBoundsPath);

            g.DrawString(
                pathItem.Name,
                Font,
                Brushes.Black,
                pathItem.TextBounds,
                sf);

            GraphicsPath separatorPath =
                DrawingUtils.GetRoundRectPath(pathItem.SeparatorBounds, 0, radius, 0, radius);
            g.FillPath(new SolidBrush(Color.FromArgb(128, Color.White)), separatorPath);

            DrawSeparator(g, hoverArrowColor, pathItem.SeparatorBounds, true);
        }

        /// <summary>
        /// Releases the designer components container when present, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Automatic font scaling is turned off; sizes in layout and drawing come from
        /// ApplicationRenderer.Scale instead. Double buffering backs the many partial invalidations
        /// made by the hover handlers.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.DodgerBlue;
            DoubleBuffered = true;
            Name = "ModelPathBar";
            Size = new Size(452, 31);
            ResumeLayout(false);
        }
    }
}
