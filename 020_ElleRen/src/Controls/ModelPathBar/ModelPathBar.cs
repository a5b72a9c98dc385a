/*
 * Shows a breadcrumb bar of the chain of parent items leading down to the navigated project item,
 * each drawn as a text cell followed by an arrow separator. Setting NavigatedItem rebuilds the
 * chain through GetParent and recomputes layout in CalculateBounds. The mouse handlers keep hover
 * and press state in fields that OnPaint reads to pick a drawing style per item. Clicking a text
 * cell raises Navigate for that item, and clicking a separator opens a drop-down of child folders
 * and diagrams whose clicks are forwarded through the same Navigate event. A triangle button at
 * the right edge toggles collapse, which moves the control between two parent containers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using ElleRen.Core.Projecting;
using ElleRen.Controls.NewDiagramMenu;
using GarreTix.Common.Drawing;

namespace ElleRen.Controls.ModelPathBar
{
    public class ModelPathBar : UserControl
    {
        public delegate void NavigateEventHandler(object sender, NavigationEventArgs e);
        public event NavigateEventHandler Navigate;
        private void OnNavigate(NavigationEventArgs e)
        {
            if (Navigate != null)
            {
                Navigate(this, e);
            }
        }

        /// <summary>
        /// Ordered from the outermost ancestor down to the navigated item; ResolvePath replaces the
        /// whole list rather than editing it.
        /// </summary>
        List<PathItem> pathItems = new List<PathItem>();
        /// <summary>
        /// Hover state read by OnPaint: hoverPathItem is the item under the pointer, and textHover
        /// and separatorHover tell which of its two areas holds the pointer. pressedSeparator stays
        /// set from a mouse-down on a separator until mouse-up or leave, and while set the arrow is
        /// drawn pointing down.
        /// </summary>
        PathItem hoverPathItem;
        PathItem activePathItem;
        bool textHover;
        bool separatorHover;
        bool pressedSeparator;

        Color textColor = Color.White;
        Color arrowColor = Color.FromArgb(100, Color.White);
        Color hoverArrowColor = Color.FromArgb(100, Color.Black);

        private IContainer components;

        IProjectItem navigatedItem;
        public IProjectItem NavigatedItem
        {
            get { return navigatedItem; }
            set
            {
                // The path and the layout are rebuilt in this order because CalculateBounds
                // measures the names of the items that ResolvePath has just created.
                navigatedItem = value;
                ResolvePath();
                CalculateBounds();
            }
        }


        Rectangle collapseButtonBounds;
        bool hoverCollapseButton;
        public event EventHandler CollapsedChanged;
        private void OnCollapsedChanged(EventArgs e)
        {
            if (CollapsedChanged != null)
            {
                CollapsedChanged(this, e);
            }
        }
        bool isCollapsed;
        public Control CollapsedContainer { get; set; }
        public Control ExpandedContainer { get; set; }
        public bool IsCollapsed
        {
            get { return isCollapsed; }
            set
            {
                // Acts only on a real change. The control is moved into the container for the new
                // state, sent to the back of its z-order there, and then CollapsedChanged is
                // raised.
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

        public ReadOnlyCollection<PathItem> PathItems
        {
            get { return pathItems.AsReadOnly(); }
        }

        StringFormat sf = new StringFormat()
                                  {
                                      Alignment = StringAlignment.Center,
                                      LineAlignment = StringAlignment.Center,
                                      Trimming = StringTrimming.EllipsisCharacter,
                                      FormatFlags = StringFormatFlags.NoWrap
                                  };

        ProjectItemMenuDropDown menu;

        public Color TextColor
        {
            get { return textColor; }
            set { textColor = value; }
        }

        public Color ArrowColor
        {
            get { return arrowColor; }
            set { arrowColor = value; }
        }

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

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);

            // The first clause already requires ExpandedContainer to be null, so the test comes
            // down to that alone: the first parent the control receives while none is set becomes
            // its expanded container.
            if ((Parent != CollapsedContainer && ExpandedContainer == null) || ExpandedContainer == null)
                ExpandedContainer = Parent;
        }

        /// <summary>
        /// Starts from the navigated item and keeps inserting each parent at the front, so the list
        /// reads from outermost to innermost. For example, a diagram D in folder B, where B is
        /// nested in a top-level folder A, gives ProjectRoot, A, B, D; the walk goes on until
        /// GetParent returns null. A null navigated item leaves the list empty.
        /// </summary>
        void ResolvePath()
        {
            pathItems = new List<PathItem>();

            if (navigatedItem != null)
            {
                IProjectItem parent = GetParent(navigatedItem);

                pathItems.Add(new PathItem(navigatedItem));

                while (parent != null)
                {
                    pathItems.Insert(0, new PathItem(parent));

                    parent = GetParent(parent);
                }
            }
        }

        IProjectItem GetParent(IProjectItem item)
        {
            // A folder with no ParentFolder gets a new ProjectRoot built around its project, so
            // each call creates a separate root object. A model element's parent is its
            // Repository, but only when that is a Folder or a Diagram. Any other type has no
            // parent and ends the walk in ResolvePath.
            if (item is Diagram)
                return ((Diagram)item).Folder;
            else if (item is Folder)
            {
                IProjectItem parent = ((Folder)item).ParentFolder;

                return parent ?? new ProjectRoot(item.Project);
            }
            else if (item is ModelElement)
            {
                if (((IModelElement)item).Repository is Folder)
                    return (Folder)((IModelElement)item).Repository;
                else if (((IModelElement)item).Repository is Diagram)
                    return (Diagram)((IModelElement)item).Repository;
                else
                    return null;
            }
            else if (item is IConcreteDiagramElement)
            {
                return ((IConcreteDiagramElement)item).ParentDiagram;
            }
            else
                return null; 
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            CalculateBounds();

            Invalidate();
        }

        /// <summary>
        /// Each item first gets its natural width: the measured name rounded up, plus 10 px of
        /// padding, plus a 15 px separator, with 2 px between items. For example, a 50 px name
        /// gives a 75 px item at x = 0, and the next item starts at x = 77. The shared fitting
        /// helper is then given these rectangles, 70 and the client width, and its results replace
        /// each item's Bounds in the same order.
        /// </summary>
        void CalculateBounds()
        {
            Graphics g = CreateGraphics();

            int separatorWidth = 15;

            int x = 0;

            foreach (PathItem pathItem in pathItems)
            {
                int textWidth = (int)Math.Ceiling(g.MeasureString(pathItem.Name, Font).Width) + 10;

                pathItem.Bounds = new Rectangle(x, 0, textWidth + separatorWidth, ClientSize.Height);

                x = pathItem.Bounds.Right + 2;
            }

            if (pathItems.Count > 0)
            {
                List<Rectangle> bounds = (from t in pathItems select t.Bounds).ToList();
                bool ignore;

                bounds = DrawingUtils.FitHorizontallyStackedRectangles(bounds, 70, ClientSize.Width, out ignore);

                for (int i = 0; i < pathItems.Count; i++)
                {
                    PathItem pathItem = pathItems[i];
                    pathItem.Bounds = bounds[i];

                    // Each fitted rectangle is split so that the text takes everything except the
                    // rightmost 15 px, and the separator takes those 15 px.
                    pathItem.TextBounds = new Rectangle(pathItem.Bounds.X, 0, pathItem.Bounds.Width - separatorWidth, ClientSize.Height);
                    pathItem.SeparatorBounds = new Rectangle(
                        pathItem.Bounds.Right - separatorWidth, 0,
                        separatorWidth, ClientSize.Height);
                }

                // The innermost item has nothing after it, so its separator width is trimmed off
                // and its separator rectangle is emptied. DrawSeparator then skips it, and
                // SetSubHover can never report separator hover for it.
                PathItem lastPathItem = pathItems.Last();
                
                lastPathItem.Bounds = new Rectangle(lastPathItem.Bounds.X, lastPathItem.Bounds.Y, lastPathItem.Bounds.Width - lastPathItem.SeparatorBounds.Width, lastPathItem.Bounds.Height);
                lastPathItem.SeparatorBounds = Rectangle.Empty;
            }

            // The collapse button is a square as wide as the control is high, placed at the right
            // end.
            collapseButtonBounds = new Rectangle(Bounds.Right - Height, 0, Height, Height);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            // The active item, which has its menu open, takes precedence over hover. While
            // collapsed, only the collapse button is drawn.
            if (!isCollapsed)
            {
                foreach (PathItem pathItem in pathItems)
                {
                    if (pathItem == activePathItem)
                        DrawActive(g, pathItem);
                    else if (pathItem == hoverPathItem)
                        DrawHover(g, pathItem);
                    else
                        Draw(g, pathItem);
                }
            }

            DrawCollapseButton(g);
        }

        void DrawCollapseButton(Graphics g)
        {
            // The triangle points left while collapsed and right while expanded. It is drawn solid
            // white on hover and half-transparent white otherwise.
            Rectangle triangleBounds = collapseButtonBounds.InflateRectangle(-8);

            Point[] trianglePoints;

            if (isCollapsed)
                trianglePoints = triangleBounds.GetLeftTriangle();
            else
                trianglePoints = triangleBounds.GetRightTriangle();

            if (hoverCollapseButton)
                g.FillPolygon(Brushes.White, trianglePoints);
            else
                g.FillPolygon(new SolidBrush(Color.FromArgb(128, Color.White)), trianglePoints);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            // The collapse button takes the click before any path item is checked.
            if (collapseButtonBounds.Contains(e.Location))
            {
                ToggleCollapsed();
                return;
            }

            // Hover is refreshed from the click location first, so a click that no mouse move came
            // before still hits the right item and area.
            SetHoverPathItem(GetPathItemAt(e.Location));

            SetSubHover(e.Location);

            if (hoverPathItem != null)
            {
                if (textHover)
                {
                    NavigateToPath(hoverPathItem);
                }

                if (separatorHover)
                {
                    pressedSeparator = true;
                    OpenMenu(hoverPathItem);
                }

                if (hoverPathItem != null)
                    Invalidate(hoverPathItem.Bounds);
            }
        }

        void ToggleCollapsed()
        {
            IsCollapsed = !IsCollapsed;
        }

        void OpenMenu(PathItem pathItem)
        {
            // Marking the item active makes OnPaint draw it pressed until menu_Closed clears the
            // mark.
            activePathItem = pathItem;

            Invalidate();

            IProjectItem item = pathItem.ProjectItem;
            
            List<IProjectItem> subItems = new List<IProjectItem>();

            // A folder lists its nested folders, then its diagrams, and Union drops any
            // duplicates. A project root lists the project's folders. Any other item yields an
            // empty list, and no menu is shown for it.
            if (item is Folder)
            {
                var folders = ((Folder)item).NestedFolders;

                var diagrams = ((Folder)item).Diagrams;

                subItems = folders.Select(x => (IProjectItem)x).Union(diagrams.Select(x => (IProjectItem)x)).ToList();
            }
            else if (item is ProjectRoot)
            {
                subItems = ((ProjectRoot)item).Project.Folders.Select(x => (IProjectItem)x).ToList();
            }

            // The previous drop-down is unhooked and disposed before a new one is built, so only
            // one menu exists at a time.
            if (menu != null)
            {
                menu.MenuItemClicked -= menu_MenuItemClicked;
                menu.Dispose();
            }

            if (subItems.Count > 0)
            {
                menu = new ProjectItemMenuDropDown(subItems);
                menu.MenuItemClicked += menu_MenuItemClicked;
                menu.Closed += menu_Closed; ;

                // Placed in this control's coordinates at the item's left edge, just below the
                // bar.
                menu.Show(this, pathItem.Bounds.X, pathItem.Bounds.Height);
            }
        }

        /// <summary>
        /// Closing the menu clears both the active and the hover mark, so the item returns to its
        /// plain drawing.
        /// </summary>
        void menu_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            activePathItem = null;
            hoverPathItem = null;
            Invalidate();
        }

        /// <summary>
        /// A pick from the drop-down is reported through this control's own Navigate event, just as
        /// a click on a text cell is.
        /// </summary>
        void menu_MenuItemClicked(object sender, NavigationEventArgs e)
        {
            OnNavigate(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            // Releasing the mouse ends the pressed-separator drawing and repaints the item under
            // the pointer.
            pressedSeparator = false;

            if (hoverPathItem != null)
                Invalidate(hoverPathItem.Bounds);
        }

        void NavigateToPath(PathItem pathItem)
        {
            if (pathItem == null)
                return;

            OnNavigate(new NavigationEventArgs(pathItem.ProjectItem));
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // Hover is tracked only while no button is held. While the pointer is over the
            // collapse button, the path hover is cleared and the item search is skipped.
            if (e.Button == MouseButtons.None)
            {
                if (collapseButtonBounds.Contains(e.Location))
                {
                    LeaveHover();

                    hoverCollapseButton = true;

                    Invalidate(collapseButtonBounds);

                    return;
                }
                else if (hoverCollapseButton)
                {
                    hoverCollapseButton = false;
                    Invalidate(collapseButtonBounds);
                }

                SetHoverPathItem(GetPathItemAt(e.Location));

                SetSubHover(e.Location);
            }
        }

        private void SetSubHover(Point location)
        {
            if (hoverPathItem != null)
            {
                // Both locals hold the flags for the current location. The item is repainted only
                // when either flag differs from the stored one, and the stored flags are updated
                // after that check.
                bool oldSeparatorHover = hoverPathItem.SeparatorBounds.Contains(location);
                bool oldTextHover = hoverPathItem.TextBounds.Contains(location);

                if (oldSeparatorHover != separatorHover || oldTextHover != textHover)
                    Invalidate(hoverPathItem.Bounds);

                separatorHover = oldSeparatorHover;
                textHover = oldTextHover;
            }
        }

        private void SetHoverPathItem(PathItem newHoverItem)
        {
            // Both the old and the new item are invalidated, grown by 2 px, so no highlight edge
            // is left behind when the hover moves.
            if (hoverPathItem != newHoverItem)
            {
                if (hoverPathItem != null)
                    Invalidate(hoverPathItem.Bounds.InflateRectangle(2));

                hoverPathItem = newHoverItem;

                if (hoverPathItem != null)
                    Invalidate(hoverPathItem.Bounds.InflateRectangle(2));
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            // LeaveHover resets every hover and press flag and repaints what was lit, so nothing
            // stays highlighted once the pointer leaves.
            LeaveHover();
        }

        void LeaveHover()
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

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);

            // Losing focus clears the active and hover marks and repaints the whole bar.
            activePathItem = null;
            hoverPathItem = null;
            Invalidate();
        }

        private PathItem GetPathItemAt(Point location)
        {
            // Returns the first item whose Bounds contain the point. A point in the 2 px gaps
            // between items, or past the last one, gives null.
            foreach (PathItem pathItem in pathItems)
            {
                if (pathItem.Bounds.Contains(location))
                    return pathItem;
            }

            return null;
        }

        private void Draw(Graphics g, PathItem pathItem)
        {
            g.DrawString(pathItem.Name, Font, new SolidBrush(textColor), pathItem.TextBounds, sf);

            DrawSeparator(g, arrowColor, pathItem.SeparatorBounds, false);
        }

        private void DrawSeparator(Graphics g, Color color, Rectangle bounds, bool pressed)
        {
            // An empty rectangle marks the innermost item, which has no separator to draw.
            if (bounds.IsEmpty)
                return;

            PointF[] triangle;
            // A pressed separator shows a down-pointing triangle in its rectangle, shrunk more in
            // height than in width. Otherwise it shows a right-pointing triangle inset by 10.
            if (pressed)
                triangle = ShapeLibrary.GetDownTrianglePoints(((RectangleF)bounds).InflateRectangle(new SizeF(-5, -16)));
            else
                triangle = ShapeLibrary.GetRightTrianglePoints(bounds.InflateRectangle(-10));

            g.FillPolygon(new SolidBrush(color), triangle);
        }

        private void DrawHover(Graphics g, PathItem pathItem)
        {
            // Translucent white fills are layered, so the area under the pointer, text or
            // separator, comes out brighter than the rest of the item.
            g.FillRectangle(new SolidBrush(Color.FromArgb(128, Color.White)), pathItem.Bounds);

            if (textHover)
                g.FillRectangle(new SolidBrush(Color.FromArgb(128, Color.White)), pathItem.TextBounds);

            g.DrawString(pathItem.Name, Font, Brushes.Black, pathItem.TextBounds, sf);

            if (separatorHover)
                g.FillRectangle(new SolidBrush(Color.FromArgb(128, Color.White)), pathItem.SeparatorBounds);

            DrawSeparator(g, hoverArrowColor, pathItem.SeparatorBounds, pressedSeparator);
        }

        /// <summary>
        /// Drawn as if both areas were hovered, with the arrow always pointing down, while this
        /// item's menu is open.
        /// </summary>
        private void DrawActive(Graphics g, PathItem pathItem)
        {
            g.FillRectangle(new SolidBrush(Color.FromArgb(128, Color.White)), pathItem.Bounds);

            g.FillRectangle(new SolidBrush(Color.FromArgb(128, Color.White)), pathItem.TextBounds);
                g.DrawString(pathItem.Name, Font, Brushes.Black, pathItem.TextBounds, sf);

            g.FillRectangle(new SolidBrush(Color.FromArgb(128, Color.White)), pathItem.SeparatorBounds);

            DrawSeparator(g, hoverArrowColor, pathItem.SeparatorBounds, true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ModelPathBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.DodgerBlue;
            this.DoubleBuffered = true;
            this.Name = "ModelPathBar";
            this.Size = new System.Drawing.Size(452, 31);
            this.ResumeLayout(false);

        }
    }

    /// <summary>
    /// Carries the project item to navigate to. It is used both for clicks on the bar and for picks
    /// from the drop-down menu.
    /// </summary>
    public class NavigationEventArgs : EventArgs
    {
        private IProjectItem navigatedItem;
        public IProjectItem NavigatedItem
        {
            get { return navigatedItem; }
        }

        public NavigationEventArgs(IProjectItem navigatedItem)
        {
            this.navigatedItem = navigatedItem;
        }
    }

    public class PathItem
    {
        /// <summary>
        /// calculatedForName keeps the name as it was when the item was built, while Name always
        /// reads the current name from the project item.
        /// </summary>
        string calculatedForName;
        IProjectItem projectItem;
        Rectangle textBounds;
        Rectangle bounds;
        Rectangle separatorBounds;

        public string Name
        {
            get { return projectItem.Name; }
        }
        public IProjectItem ProjectItem
        {
            get { return projectItem; }
            set { projectItem = value; }
        }


        public Rectangle TextBounds
        {
            get { return textBounds; }
            set { textBounds = value; }
        }

        public Rectangle Bounds
        {
            get { return bounds; }
            set { bounds = value; }
        }

        public Rectangle SeparatorBounds
        {
            get { return separatorBounds; }
            set { separatorBounds = value; }
        }

        public PathItem(string name, IProjectItem projectItem)
        {
            calculatedForName = name;
            this.projectItem = projectItem;
        }

        public PathItem(IProjectItem projectItem)
            : this(projectItem.Name, projectItem)
        { }

        /// <summary>
        /// True once the project item has been renamed since this path item was created.
        /// </summary>
        public bool IsNameChanged()
        {
            return calculatedForName != Name;
        }
    }
}
