/*
 * Hosts a Graphic model on screen and lets the user select, resize, anchor and delete its
 * elements. Mouse input is wrapped with model-space coordinates from GraphicDrawSettings and goes
 * either to grip handling, when a grip is under the pointer at mouse down, or to the active
 * GraphicTool. Painting uses the same drawSettings to map model rectangles to screen, and the zoom
 * and the scroll offset both live there. Edits meant to be undoable pass through ExecuteCommand or
 * AddExecutedCommand into a CommandStack, while drag previews run commands directly.
 * CalculateSizeGrips rebuilds grip rectangles on paint and mouse up, and GetGripTypeAt hit-tests
 * whatever set was built last.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using GarreTix.Controls;
using GarreTix.Localization;
using ElleRen.Core.DiagramRendering.Grips;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.CustomGraphics.Commands;
using System.ComponentModel;
using ElleRen.Core.Projecting.Settings;
using GarreTix.Common.Drawing;
using GarreTix.Controls.BetterToolbars.Menu;
using GarreTix.Controls.BetterToolbars.Model;
using ElleRen.Core.CustomGraphics;
using ElleRen.Core.CustomGraphics.Anchors;
using System.Drawing.Drawing2D;
using ElleRen.Dialogs.GraphicsEditor.Tools;
using GarreTix.Common.Commands;
using ElleRen.Properties;
using GarreTix.Controls.CodeEditorControl.Commands;

namespace ElleRen.Dialogs.GraphicsEditor
{
    using Settings = ElleRen.Properties.Settings;

    public partial class GraphicsEditor : UserControl, ILocalizable
    {
        /// <summary>
        /// Declared inside the class, so ZoomChanged and SelectionChanged use this delegate rather
        /// than System.EventHandler, though the signature is the same.
        /// </summary>
        public delegate void EventHandler(object sender, EventArgs e);

        /// <summary>
        /// Raised by WheelZoom only after the zoom, the scrollbars and the view position have all
        /// been updated.
        /// </summary>
        public event EventHandler ZoomChanged;
        protected virtual void OnZoomChanged(EventArgs e)
        {
            // With no subscribers the field is null, so nothing is invoked.
            if (ZoomChanged != null)
                ZoomChanged(this, e);
        }

        /// <summary>
        /// Raised by Select after every toggle, and by the SelectedElements setter when a different
        /// list object is assigned.
        /// </summary>
        public event EventHandler SelectionChanged;
        protected virtual void OnSelectionChanged(EventArgs e)
        {
            if (SelectionChanged != null)
                SelectionChanged(this, e);
        }

        /// <summary>
        /// Non-null only between StartFieldEditing and ConfirmEditing; it marks which element
        /// receives the text box contents.
        /// </summary>
        private GraphicElement editedElement = null;

        /// <summary>
        /// Reads the static ModifierKeys at the time of the call; each mouse handler copies the
        /// three flags into its event args so tools see the same state.
        /// </summary>
        private bool ControlPressed
        {
            get
            {
                return (ModifierKeys & Keys.Control) != 0;
            }
        }

        private bool AltPressed
        {
            get
            {
                return (ModifierKeys & Keys.Alt) != 0;
            }
        }

        private bool ShiftPressed
        {
            get
            {
                return (ModifierKeys & Keys.Shift) != 0;
            }
        }

        /// <summary>
        /// Backing field for Graphic; OnMouseMove, OnMouseUp and DrawAnchors dereference it without
        /// a null check, while SetScrollbars and OnPaint skip work when it is null.
        /// </summary>
        private ElleRen.Core.CustomGraphics.Graphic graphic;
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ElleRen.Core.CustomGraphics.Graphic Graphic
        {
            get { return graphic; }
            set
            {
                // Sets the field before pushing into drawSettings so painting and coordinate
                // mapping share one model; SetScrollbars then sizes the bars to the new content.
                graphic = value;
                drawSettings.Graphic = graphic;
                SetScrollbars();
            }
        }
        /// <summary>
        /// Mutated in place by Select, ClearSelection and DeleteSelected; OnPaint hands this same
        /// list to drawSettings on every paint.
        /// </summary>
        private List<GraphicElement> selectedElements = new List<GraphicElement>();
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<GraphicElement> SelectedElements
        {
            get { return selectedElements; }
            set
            {
                // Reference comparison, and the event fires before the new list is stored, so
                // handlers reading SelectedElements still see the old list. Assigning the same
                // list raises nothing.
                if (selectedElements != value)
                    OnSelectionChanged(EventArgs.Empty);

                selectedElements = value;
                // Drops the cached group so the next SelectedItemsGroup read wraps the new list.
                selectedItemsGroup = null;
            }
        }
        private GraphicElement activeElement;
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GraphicElement ActiveElement
        {
            get { return activeElement; }
            set
            {
                // Commits any pending text edit first, so the text lands on the element the edit
                // began on, not the new active one.
                ConfirmEditing();
                activeElement = value;
                // The group cache is reset here too, because Select sets ActiveElement and then
                // changes the selection list.
                selectedItemsGroup = null;
            }
        }

        /// <summary>
        /// Updated on every mouse move from graphic.GetElementAt; ProcessGripMoveUp reads it to
        /// decide which element an anchor grip was dropped onto.
        /// </summary>
        private GraphicElement hoverElement;
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GraphicElement HoverElement
        {
            get { return hoverElement; }
            set { hoverElement = value; }
        }
        private GraphicElementGroup selectedItemsGroup = null;
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GraphicElementGroup SelectedItemsGroup
        {
            // Built lazily over the current SelectedElements and cached until a setter of
            // SelectedElements or ActiveElement clears it; it never returns null.
            get
            {
                if (selectedItemsGroup == null)
                {
                    selectedItemsGroup = new GraphicElementGroup(SelectedElements);
                }
                return selectedItemsGroup;
            }
        }
        /// <summary>
        /// Grips toggled by SelectGrip; DeleteSelectedPoints reads the direction points among them
        /// and DrawSizeGrips paints those filled black.
        /// </summary>
        private List<ItemGrip> selectedGrips = new List<ItemGrip>();
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<ItemGrip> SelectedGrips
        {
            get { return selectedGrips; }
            set { selectedGrips = value; }
        }
        /// <summary>
        /// The constructor installs a SelectionTool; mouse events reach the tool only when no grip
        /// was hit at mouse down.
        /// </summary>
        private GraphicTool activeTool;
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GraphicTool ActiveTool
        {
            get { return activeTool; }
            set { activeTool = value; }
        }

        /// <summary>
        /// Created without a graphic; the Graphic setter fills it in. It also holds the zoom and
        /// offset used by every coordinate conversion here.
        /// </summary>
        private GraphicDrawSettings drawSettings = new GraphicDrawSettings(null);
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GraphicDrawSettings DrawSettings
        {
            get { return drawSettings; }
            set { drawSettings = value; }
        }

        /// <summary>
        /// Drawn as a translucent rubber band by OnPaint whenever it is not empty; DrawSelection
        /// passes it through DrawSettings.Apply, so it is held in model coordinates.
        /// </summary>
        private Rectangle selectionBounds;
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Rectangle SelectionBounds
        {
            get { return selectionBounds; }
            set { selectionBounds = value; }
        }

        /// <summary>
        /// Nine-pixel translucent pen that DrawObjectSelection strokes around each selected
        /// element's screen bounds.
        /// </summary>
        private Pen selectionPen = new Pen(Color.FromArgb(100, Color.DodgerBlue), 9) { LineJoin = LineJoin.Round };
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Pen SelectionPen
        {
            get { return selectionPen; }
            set { selectionPen = value; }
        }
        private Brush selectionBrush = new SolidBrush(Color.FromArgb(100, Color.DodgerBlue));
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Brush SelectionBrush
        {
            get { return selectionBrush; }
            set { selectionBrush = value; }
        }
        private Pen hoverPen = new Pen(Color.FromArgb(100, Color.DodgerBlue), 5) { LineJoin = LineJoin.Round };
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Pen HoverPen
        {
            get { return hoverPen; }
            set { hoverPen = value; }
        }

        /// <summary>
        /// Assigned by SelectGrip on each mouse down; it holds NoneGrip rather than null once a
        /// click missed every grip, and a non-None grip switches move and up handling from the tool
        /// to grip dragging.
        /// </summary>
        private ItemGrip selectedGrip;
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ItemGrip SelectedGrip
        {
            get { return selectedGrip; }
            set { selectedGrip = value; }
        }
        /// <summary>
        /// Grip rectangles in screen coordinates; GetGripTypeAt returns the first match, so earlier
        /// entries win where rectangles overlap.
        /// </summary>
        private List<GripDefinition> definedGrips = new List<GripDefinition>();
        /// <summary>
        /// Taken from the wrapped args' Location at mouse down; the drag passes the same property
        /// of later events as the end point, so both ends are measured in one space.
        /// </summary>
        private Point startLocation;
        /// <summary>
        /// Snapshot taken at mouse down and handed to every ChangeBoundsCommand of the drag, so
        /// each preview and the final commit start from the same recorded bounds.
        /// </summary>
        private LocationSizeMemento boundsMemento;
        /// <summary>
        /// Undo/redo history; ExecuteCommand, AddExecutedCommand and ConfirmEditing push onto it.
        /// </summary>
        private CommandStack commands = new CommandStack();
        /// <summary>
        /// Shown on right mouse up; built once in InitializeContextMenu.
        /// </summary>
        BetterContextMenu contextMenu;
        Item deletePointsMenuItem;
        Item deleteMenuItem;
        public CommandStack Commands
        {
            get { return commands; }
        }
        /// <summary>
        /// True once anything sits on the undo stack, including a text edit confirmed through
        /// ConfirmEditing.
        /// </summary>
        public bool WasChanged
        {
            get { return Commands.UndoStack.Count > 0; }
        }
        /// <summary>
        /// Set in OnDoubleClick and reset on every mouse down; since the double-click event arrives
        /// after the second press, the following mouse up sees it and skips committing a grip drag.
        /// </summary>
        bool wasDoubleClick = false;
        public GraphicsEditor()
        {
            // Controls must exist before localization walks them, and the context menu needs the
            // localizer lookup that follows.
            InitializeComponent();
            ApplyLocalization();

            InitializeContextMenu();

            // Default tool; SetCursorForGrip and CalculateSizeGrips also consult whichever tool is
            // active.
            activeTool = new SelectionTool(this);
        }

        private void InitializeContextMenu()
        {
            contextMenu = new BetterContextMenu();
            contextMenu.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
            // The menu uses the same control localizer as ApplyLocalization, so its items share
            // this control's localization.
            contextMenu.Localizer = Localizer.Instance.GetControlLocalizer(this);
            
            // Both items are kept so their handlers can be tied to the point deletion and element
            // deletion routines below.
            deletePointsMenuItem = contextMenu.AddItem("DeletePoints", new ItemEventHandler(deletePointsToolStripMenuItem_Click));
            deleteMenuItem = contextMenu.AddItem("Delete", new ItemEventHandler(deleteToolStripMenuItem_Click));
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        /// <summary>
        /// Order matters: the start point and grip are recorded first, the tool runs only when no
        /// grip was hit, and the bounds snapshot is taken last so it reflects any selection the
        /// tool just made.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            wasDoubleClick = false;

            // Converts the screen position through drawSettings, the inverse of the Apply mapping
            // used when painting.
            int originalX = drawSettings.GetOriginalX(e.X);
            int originalY = drawSettings.GetOriginalY(e.Y);
            GraphicsEditorMouseEventArgs graphicMouseEventArgs = new GraphicsEditorMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, originalX, originalY, e.Delta, null);
            graphicMouseEventArgs.ControlPressed = ControlPressed;
            graphicMouseEventArgs.ShiftPressed = ShiftPressed;
            graphicMouseEventArgs.AltPressed = AltPressed;

            startLocation = graphicMouseEventArgs.Location;

            // A plain left click clears earlier grip picks; Ctrl-click toggles one more grip, and
            // a right click keeps the set so the context menu's point deletion acts on it.
            SelectGrip(e.Location, !ControlPressed && e.Button != MouseButtons.Right);

            // SelectGrip has just assigned selectedGrip from GetGripTypeAt, which yields NoneGrip
            // rather than null on a miss, so the Type read is safe here.
            if (activeTool != null && selectedGrip.Type == GripType.None)
            {
                activeTool.MouseDown(graphicMouseEventArgs);
            }

            // With more than one element selected the whole group is snapshotted; with one, the
            // active element. If neither applies the previous snapshot is left in place.
            if (selectedElements.Count > 1 && SelectedItemsGroup != null)
            {
                boundsMemento = SelectedItemsGroup.GetLocationSizeMemento();
            }
            else if (activeElement != null)
            {
                boundsMemento = activeElement.GetLocationSizeMemento();
            }
        }

        /// <summary>
        /// Toggles the grip under the point in selectedGrips. A click on empty space toggles
        /// NoneGrip too; DeleteSelectedPoints ignores everything but direction points, so that
        /// entry is harmless there.
        /// </summary>
        private void SelectGrip(Point location, bool clear)
        {
            if (clear)
            {
                selectedGrips.Clear();
            }

            selectedGrip = GetGripTypeAt(location);

            if (selectedGrips.Contains(selectedGrip))
                selectedGrips.Remove(selectedGrip);
            else
                selectedGrips.Add(selectedGrip);
        }

        /// <summary>
        /// Hover and cursor updates and auto-scroll run on every move; a left drag that began on a
        /// grip resizes live and returns early, otherwise the move goes to the active tool.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            int originalX = drawSettings.GetOriginalX(e.X);
            int originalY = drawSettings.GetOriginalY(e.Y);

            GraphicsEditorMouseEventArgs graphicMouseEventArgs = new GraphicsEditorMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, originalX, originalY, e.Delta, null);
            graphicMouseEventArgs.ControlPressed = ControlPressed;
            graphicMouseEventArgs.ShiftPressed = ShiftPressed;
            graphicMouseEventArgs.AltPressed = AltPressed;

            // Kept current on every move because ProcessGripMoveUp uses the element under the
            // pointer at release as an anchor target.
            hoverElement = graphic.GetElementAt(graphicMouseEventArgs.Location);
            SetHoverGrip(graphicMouseEventArgs);

            // Scrolls when a drag leaves the control, before the drag itself is applied.
            TryAutoScroll(e.Location);

            if (e.Button == MouseButtons.Left)
            {
                if (selectedGrip != null && selectedGrip.Type != GripType.None)
                {
                    if (selectedElements.Count > 1 && SelectedItemsGroup != null)
                    {
                        // Passing false runs the command without recording it, so each move
                        // redraws a preview and only the mouse up adds one undo entry.
                        ChangeBounds(SelectedItemsGroup, selectedGrip, startLocation, graphicMouseEventArgs.Location, boundsMemento, new GridSettings(96), false);
                    }
                    else if (activeElement != null)
                    {
                        ChangeBounds(activeElement, selectedGrip, startLocation, graphicMouseEventArgs.Location, boundsMemento, new GridSettings(96), false);
                    }
                    // Return skips the tool so it never sees moves that belong to a grip drag.
                    Invalidate();
                    return;
                }
            }
            if (activeTool != null)
            {
                activeTool.MouseMove(graphicMouseEventArgs);
            }


        }

        /// <summary>
        /// The same command type serves both phases: isFinal false executes it directly as a
        /// preview, true sends it through ExecuteCommand so it is recorded and the scrollbars are
        /// refreshed.
        /// </summary>
        private void ChangeBounds(ElleRen.Core.CustomGraphics.GraphicElement element, ElleRen.Core.DiagramRendering.Grips.ItemGrip selectedGrip, Point startLocation, Point endLocation, LocationSizeMemento boundsMemento, GridSettings gridSettings, bool isFinal)
        {
            Command c = new ChangeBoundsCommand(element, selectedGrip, startLocation, endLocation, boundsMemento, gridSettings);
            if (isFinal)
                ExecuteCommand(c);
            else
                c.Execute();
        }
        /// <summary>
        /// Ctrl+wheel zooms around the pointer; a plain wheel moves the vertical bar by one
        /// SmallChange, clamped to its range. For example Value 40, SmallChange 30, Maximum 500 and
        /// a negative delta give 70.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);

            if (ControlPressed)
            {
                WheelZoom(e.Delta, e.Location);
            }
            else
            {
                // Setting Value raises ValueChanged, which calls UpdateOffset, so no explicit
                // repaint is needed here.
                if (e.Delta < 0)
                    verticalScroll.Value = Math.Min(verticalScroll.Value + verticalScroll.SmallChange, verticalScroll.Maximum);
                else
                    verticalScroll.Value = Math.Max(verticalScroll.Value - verticalScroll.SmallChange, verticalScroll.Minimum);
            }
        }

        /// <summary>
        /// Repaints around the hovered element and tracks which grip is under the pointer, updating
        /// the cursor only when the grip changes.
        /// </summary>
        private void SetHoverGrip(GraphicsEditorMouseEventArgs e)
        {
            ItemGrip gripType = ItemGrip.NoneGrip;
            if (hoverElement != null)
            {
                Rectangle invalidateBounds = Rectangle.Round(hoverElement.Bounds);
                // Six pixels on each side so the hover highlight drawn outside the element is
                // cleared too.
                invalidateBounds.Inflate(6, 6);
                Invalidate(invalidateBounds);
            }

            gripType = GetGripTypeAt(e.OriginalLocation);


            // With a button held the cursor is left alone, so it keeps the shape chosen when the
            // drag began.
            if (e.Button == MouseButtons.None)
            {
                if (gripType != hoverGrip)
                {
                    hoverGrip = gripType;

                    SetCursorForGrip(hoverGrip);
                }
            }
        }

        /// <summary>
        /// A right button shows the menu and still falls through. Grip drags are committed unless a
        /// double click just happened, otherwise the tool gets the release; grips and MainBounds
        /// are then refit to the result.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            if (e.Button == MouseButtons.Right)
            {
                contextMenu.ShowMenu(this);
            }

            int originalX = drawSettings.GetOriginalX(e.X);
            int originalY = drawSettings.GetOriginalY(e.Y);

            GraphicsEditorMouseEventArgs graphicMouseEventArgs = new GraphicsEditorMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, originalX, originalY, e.Delta, null);
            graphicMouseEventArgs.ControlPressed = ControlPressed;
            graphicMouseEventArgs.ShiftPressed = ShiftPressed;
            graphicMouseEventArgs.AltPressed = AltPressed;

            // Null only before the first mouse down; then the release belongs to the tool.
            if (selectedGrip == null || (selectedGrip.Type == GripType.None))
            {
                if (activeTool != null)
                {
                    activeTool.MouseUp(graphicMouseEventArgs);
                }
            }
            else
            {
                if (!wasDoubleClick)
                {
                    // After a double click the grip was only clicked, not dragged, so no bounds
                    // change is committed.
                    ProcessGripMoveUp(graphicMouseEventArgs, selectedGrip);
                }
                Invalidate();
            }
            // Bounds may have changed, so grip rectangles are rebuilt before the next hit test.
            CalculateSizeGrips();

            // MainBounds is refit to the content after every release, whichever branch ran.
            graphic.MainBounds = graphic.GetBounds();
        }

        /// <summary>
        /// Dropping a side anchor grip onto another element attaches that side's anchor to it;
        /// dropping over the active element, over nothing, or with any other grip commits the
        /// resize instead.
        /// </summary>
        private void ProcessGripMoveUp(GraphicsEditorMouseEventArgs e, ItemGrip selectedGrip)
        {
            if (hoverElement == activeElement || hoverElement == null)
            {
                TryChangeBounds(e);
            }
            else if (selectedGrip.Type == GripType.MiddleLeft)
            {
                // Anchors are assigned directly on the element rather than through a command, so
                // they do not appear on the undo stack.
                activeElement.LeftAnchor = new Anchor(AnchorPositionType.Left);
                activeElement.LeftAnchor.Type = AnchorType.Element;
                activeElement.LeftAnchor.Element = hoverElement;
            }
            else if (selectedGrip.Type == GripType.MiddleRight)
            {
                activeElement.RightAnchor = new Anchor(AnchorPositionType.Right);
                activeElement.RightAnchor.Type = AnchorType.Element;
                activeElement.RightAnchor.Element = hoverElement;
            }
            else if (selectedGrip.Type == GripType.MiddleTop)
            {
                activeElement.TopAnchor = new Anchor(AnchorPositionType.Top);
                activeElement.TopAnchor.Type = AnchorType.Element;
                activeElement.TopAnchor.Element = hoverElement;
            }
            else if (selectedGrip.Type == GripType.MiddleBottom)
            {
                activeElement.BottomAnchor = new Anchor(AnchorPositionType.Bottom);
                activeElement.BottomAnchor.Type = AnchorType.Element;
                activeElement.BottomAnchor.Element = hoverElement;
            }
            else
            {
                TryChangeBounds(e);
            }
        }

        /// <summary>
        /// Commits the drag as one recorded command, using the same group/active-element choice as
        /// the live preview in OnMouseMove.
        /// </summary>
        private void TryChangeBounds(GraphicsEditorMouseEventArgs e)
        {
            if (selectedElements.Count > 1 && SelectedItemsGroup != null)
            {
                ChangeBounds(SelectedItemsGroup, selectedGrip, startLocation, e.Location, boundsMemento, new GridSettings(96), true);
            }
            else if (activeElement != null)
            {
                ChangeBounds(activeElement, selectedGrip, startLocation, e.Location, boundsMemento, new GridSettings(96), true);
            }
        }

        /// <summary>
        /// Painted back to front: the gray surround and frame, the graphic, anchor lines, selection
        /// outlines, the dotted active frame, grips, and finally the rubber band.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            var g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            if (graphic != null)
            {
                DrawMainBorders(g);

                // Refreshed on every paint so graphic.Draw and DrawSelections see the current
                // selection list.
                drawSettings.SelectedElements = selectedElements;

                graphic.Draw(g, drawSettings);

                DrawAnchors(g);

                DrawSelections(g);

                if (activeElement != null)
                    DrawActiveObjectSelection(g, activeElement.Bounds);

                if (selectedElements.Count > 0)
                    DrawSizeGrips(e);

                if (!selectionBounds.IsEmpty)
                    DrawSelection(g, selectionBounds);
            }
        }

        /// <summary>
        /// For each side anchor of the active element, draws a line from the midpoint of that side
        /// to the main bounds edge (Main) or to the facing edge of the target element (Element),
        /// with a thin guide along the target edge. The three pens are disposed at the end.
        /// </summary>
        private void DrawAnchors(Graphics g)
        {
            // This local pen shadows the selectionPen field for the rest of the method.
            Pen selectionPen = new Pen(Color.FromArgb(100, Color.DodgerBlue), 6) { EndCap = LineCap.ArrowAnchor };
            Pen anchorPen = new Pen(Color.White, 1);
            Pen anchorAuxPen = new Pen(Color.DodgerBlue, 1);

            // Main bounds mapped to screen so end points of Main anchors land on the visible
            // frame.
            var mainBounds = Rectangle.Round(drawSettings.Apply(graphic.MainBounds));

            Point relativePoint = Point.Empty;
            Point endPoint = Point.Empty;

            if (activeElement != null)
            {
                if (activeElement.LeftAnchor != null)
                {
                    // Left side midpoint in model space, X and Y + Height/2, mapped to screen and
                    // rounded; the other sides use the matching midpoint.
                    relativePoint = Point.Round(drawSettings.Apply(new PointF(activeElement.Bounds.X, activeElement.Bounds.Y + (activeElement.Bounds.Height / 2))));
                    if (activeElement.LeftAnchor.Type == AnchorType.Main)
                    {
                        endPoint = new Point(mainBounds.X, relativePoint.Y);
                    }
                    else if (activeElement.LeftAnchor.Type == AnchorType.Element)
                    {
                        RectangleF elementBounds = drawSettings.Apply(activeElement.LeftAnchor.Element.Bounds);
                        // A left anchor ends at the target's right edge; the guide runs vertically
                        // from the target's top to the anchor's height.
                        endPoint = new Point((int)elementBounds.Right, relativePoint.Y);
                        g.DrawLine(anchorAuxPen, endPoint.X, elementBounds.Y, endPoint.X, relativePoint.Y);
                    }
                    // The wide translucent arrow-capped stroke goes first and the one-pixel white
                    // line is drawn over its centre.
                    g.DrawLine(selectionPen, relativePoint, endPoint);
                    g.DrawLine(anchorPen, relativePoint, endPoint);
                }

                if (activeElement.RightAnchor != null)
                {
                    relativePoint = Point.Round(drawSettings.Apply(new PointF(activeElement.Bounds.Right, activeElement.Bounds.Y + (activeElement.Bounds.Height / 2))));
                    if (activeElement.RightAnchor.Type == AnchorType.Main)
                    {
                        endPoint = new Point(mainBounds.Right, relativePoint.Y);
                    }
                    else if (activeElement.RightAnchor.Type == AnchorType.Element)
                    {
                        RectangleF elementBounds = drawSettings.Apply(activeElement.RightAnchor.Element.Bounds);
                        endPoint = new Point((int)elementBounds.Left, relativePoint.Y);
                        g.DrawLine(anchorAuxPen, endPoint.X, elementBounds.Y, endPoint.X, relativePoint.Y);
                    }
                    g.DrawLine(selectionPen, relativePoint, endPoint);
                    g.DrawLine(anchorPen, relativePoint, endPoint);
                }

                if (activeElement.TopAnchor != null)
                {
                    relativePoint = Point.Round(drawSettings.Apply(new PointF(activeElement.Bounds.X + (activeElement.Bounds.Width / 2), activeElement.Bounds.Top)));
                    if (activeElement.TopAnchor.Type == AnchorType.Main)
                    {
                        endPoint = new Point(relativePoint.X, mainBounds.Top);
                    }
                    else if (activeElement.TopAnchor.Type == AnchorType.Element)
                    {
                        RectangleF elementBounds = drawSettings.Apply(activeElement.TopAnchor.Element.Bounds);
                        endPoint = new Point(relativePoint.X, (int)elementBounds.Bottom);
                        g.DrawLine(anchorAuxPen, elementBounds.X, endPoint.Y, relativePoint.X, endPoint.Y);
                    }
                    g.DrawLine(selectionPen, relativePoint, endPoint);
                    g.DrawLine(anchorPen, relativePoint, endPoint);
                }

                if (activeElement.BottomAnchor != null)
                {
                    relativePoint = Point.Round(drawSettings.Apply(new PointF(activeElement.Bounds.X + (activeElement.Bounds.Width / 2), activeElement.Bounds.Bottom)));
                    if (activeElement.BottomAnchor.Type == AnchorType.Main)
                    {
                        endPoint = new Point(relativePoint.X, mainBounds.Bottom);
                    }
                    else if (activeElement.BottomAnchor.Type == AnchorType.Element)
                    {
                        RectangleF elementBounds = drawSettings.Apply(activeElement.BottomAnchor.Element.Bounds);
                        endPoint = new Point(relativePoint.X, (int)elementBounds.Top);
                        g.DrawLine(anchorAuxPen, elementBounds.X, endPoint.Y, relativePoint.X, endPoint.Y);
                    }
                    g.DrawLine(selectionPen, relativePoint, endPoint);
                    g.DrawLine(anchorPen, relativePoint, endPoint);
                }
            }

            selectionPen.Dispose();
            anchorPen.Dispose();
            anchorAuxPen.Dispose();
        }

        /// <summary>
        /// Fills everything outside the main bounds with gray, outlines the bounds in orange, and
        /// draws 30-pixel black marks extending outward from each corner, horizontal and vertical.
        /// </summary>
        private void DrawMainBorders(Graphics g)
        {
            Rectangle bounds = Rectangle.Round(drawSettings.Apply(graphic.MainBounds));
            // Exclude clipping lets one full-control fill paint only outside the main bounds;
            // ResetClip follows so the border is not clipped away.
            g.SetClip(bounds, CombineMode.Exclude);
            g.FillRectangle(new SolidBrush(Color.LightGray), new Rectangle(0, 0, Width, Height));
            g.ResetClip();
            g.DrawRectangle(new Pen(Color.FromArgb(100, Color.Orange), 5), bounds);
            g.DrawRectangle(new Pen(Color.Orange, 1), bounds);
            g.DrawLine(new Pen(Color.Black, 3), bounds.X, bounds.Y, bounds.X - 30, bounds.Y);
            g.DrawLine(new Pen(Color.Black, 3), bounds.Right, bounds.Y, bounds.Right + 30, bounds.Y);
            g.DrawLine(new Pen(Color.Black, 3), bounds.X, bounds.Bottom, bounds.X - 30, bounds.Bottom);
            g.DrawLine(new Pen(Color.Black, 3), bounds.Right, bounds.Bottom, bounds.Right + 30, bounds.Bottom);
            g.DrawLine(new Pen(Color.Black, 3), bounds.X, bounds.Y - 30, bounds.X, bounds.Y);
            g.DrawLine(new Pen(Color.Black, 3), bounds.X, bounds.Bottom + 30, bounds.X, bounds.Bottom);
            g.DrawLine(new Pen(Color.Black, 3), bounds.Right, bounds.Y - 30, bounds.Right, bounds.Y);
            g.DrawLine(new Pen(Color.Black, 3), bounds.Right, bounds.Bottom + 30, bounds.Right, bounds.Bottom);
        }

        /// <summary>
        /// Walks graphic.Elements in model order and outlines those in the selection; a selected
        /// element absent from graphic.Elements gets no outline.
        /// </summary>
        private void DrawSelections(Graphics g)
        {
            foreach (ElleRen.Core.CustomGraphics.GraphicElement element in graphic.Elements)
            {
                if (drawSettings.SelectedElements.Contains(element))
                    DrawObjectSelection(g, element, drawSettings);
            }
        }

        private void DrawObjectSelection(Graphics g, ElleRen.Core.CustomGraphics.GraphicElement element, ElleRen.Core.CustomGraphics.GraphicDrawSettings settings)
        {
            Rectangle bounds = Rectangle.Round(settings.Apply(element.Bounds));
            g.DrawRectangle(selectionPen, bounds);
        }

        /// <summary>
        /// Five dotted rectangles, each one pixel larger than the last, form a dotted band outside
        /// the element. For screen bounds 10,10,20,20 the first is 9,9,22,22 and the last
        /// 5,5,30,30.
        /// </summary>
        private void DrawActiveObjectSelection(Graphics g, RectangleF bounds)
        {
            using (Pen pen = new Pen(Color.Black))
            {
                pen.Width = 1;
                pen.DashPattern = new float[] { 1, 3 };
                pen.DashStyle = DashStyle.Custom;
                Rectangle r = Rectangle.Round(drawSettings.Apply(bounds));
                for (int i = 0; i < 5; i++)
                {
                    r.Inflate(1, 1);
                    g.DrawRectangle(pen, r);
                }
            }
        }
        /// <summary>
        /// The incoming rectangle is in model space and is mapped to screen before a translucent
        /// fill and a two-pixel outline.
        /// </summary>
        private void DrawSelection(Graphics g, Rectangle bounds)
        {
            bounds = Rectangle.Round(DrawSettings.Apply(bounds));
            using (Pen pen = new Pen(Color.FromArgb(200, Color.DodgerBlue)))
            {
                using (Brush brush = new SolidBrush(Color.FromArgb(50, Color.DodgerBlue)))
                {
                    pen.Width = 2;
                    g.FillRectangle(brush, bounds);
                    g.DrawRectangle(pen, bounds);

                }
            }

        }

        /// <summary>
        /// Nothing is drawn without an active element. Grips are recalculated on every paint;
        /// direction points are circles, filled black when picked, side anchor grips are triangles
        /// filled black when that side has an anchor, and the rest are rounded squares.
        /// </summary>
        private void DrawSizeGrips(PaintEventArgs e)
        {
            if (activeElement == null ||
                SelectedElements == null)
                return;

            Graphics g = e.Graphics;

            CalculateSizeGrips();

            foreach (GripDefinition gripDef in definedGrips)
            {
                // The gradient brushes depend on each grip's rectangle, so they are created per
                // grip inside the loop.
                using (Brush brush = new LinearGradientBrush(gripDef.Bounds, Color.FromArgb(180, Color.White), Color.FromArgb(100, Color.DodgerBlue), LinearGradientMode.Vertical))
                {
                    using (Brush blackBrush = new LinearGradientBrush(gripDef.Bounds, Color.FromArgb(180, Color.Black), Color.Black, LinearGradientMode.Vertical))
                    {
                        using (Brush solidBlackBrush = new SolidBrush(Color.Black))
                        {
                            using (Pen gripPen = new Pen(Color.DarkBlue, 1))
                            {
                                using (Pen whitePen = new Pen(Color.FromArgb(200, Color.White), 3))
                                {
                                    if (gripDef.Grip.Type == GripType.DirectionPoint)
                                    {
                                        g.DrawEllipse(whitePen, gripDef.Bounds);
                                        if (selectedGrip == gripDef.Grip || selectedGrips.Contains(gripDef.Grip))
                                        {
                                            g.FillEllipse(solidBlackBrush, gripDef.Bounds);
                                        }
                                        else
                                        {
                                            g.FillEllipse(brush, gripDef.Bounds);
                                        }
                                        g.DrawEllipse(gripPen, gripDef.Bounds);
                                    }
                                    else if (gripDef.Grip.Type == GripType.MiddleLeft)
                                    {
                                        Point[] points = DrawingUtils.GetLeftTriangle(gripDef.Bounds);
                                        g.DrawPolygon(whitePen, points);
                                        if (activeElement.LeftAnchor != null)
                                            g.FillPolygon(blackBrush, points);
                                        else
                                            g.FillPolygon(brush, points);
                                        g.DrawPolygon(gripPen, points);
                                    }
                                    else if (gripDef.Grip.Type == GripType.MiddleRight)
                                    {
                                        Point[] points = DrawingUtils.GetRightTriangle(gripDef.Bounds);
                                        g.DrawPolygon(whitePen, points);
                                        if (activeElement.RightAnchor != null)
                                            g.FillPolygon(blackBrush, points);
                                        else
                                            g.FillPolygon(brush, points);
                                        g.DrawPolygon(gripPen, points);
                                    }
                                    else if (gripDef.Grip.Type == GripType.MiddleTop)
                                    {
                                        Point[] points = DrawingUtils.GetTopTriangle(gripDef.Bounds);
                                        g.DrawPolygon(whitePen, points);
                                        if (activeElement.TopAnchor != null)
                                            g.FillPolygon(blackBrush, points);
                                        else
                                            g.FillPolygon(brush, points);
                                        g.DrawPolygon(gripPen, points);
                                    }
                                    else if (gripDef.Grip.Type == GripType.MiddleBottom)
                                    {
                                        Point[] points = DrawingUtils.GetBottomTriangle(gripDef.Bounds);
                                        g.DrawPolygon(whitePen, points);
                                        if (activeElement.BottomAnchor != null)
                                            g.FillPolygon(blackBrush, points);
                                        else
                                            g.FillPolygon(brush, points);
                                        g.DrawPolygon(gripPen, points);
                                    }
                                    else
                                    {
                                        g.DrawRoundRectangle(whitePen, gripDef.Bounds, 2);
                                        g.FillRoundRectangle(brush, gripDef.Bounds, 2);
                                        g.DrawRoundRectangle(gripPen, gripDef.Bounds, 2);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        private void CalculateSizeGrips()
        {
            // Uses the active element's bounds when exactly one element is selected and the group
            // bounds otherwise, mapped to screen so grips keep a fixed pixel size at any zoom.
            RectangleF rect = drawSettings.Apply(selectedElements.Count == 1 ? activeElement.Bounds : SelectedItemsGroup.Bounds);
            //in some situations rectangle can get negative or too small height/width
            if (DrawingUtils.AreCorrectBounds(rect))
            {
                // Corners are 10 px and edge grips 8 px, set 2 px outside the frame; anchor grips
                // sit three more grip widths out. For screen rect 100,50,40,20: TopLeft at 88,38;
                // TopCenter at 116,40; MiddleTop at 116,16; MiddleLeft at 66,56; MiddleRight at
                // 166,56.
                int gripSize = 8;
                int gripSizeBig = 10;
                int subtract = 2;
                definedGrips.Clear();
                definedGrips.Add(new GripDefinition(new ItemGrip(GripType.TopLeft, false), new Rectangle((int)rect.X - gripSizeBig - subtract, (int)rect.Y - gripSizeBig - subtract, gripSizeBig, gripSizeBig)));
                definedGrips.Add(new GripDefinition(new ItemGrip(GripType.TopCenter, false), new Rectangle((int)(rect.X + (rect.Width - gripSize) / 2), (int)rect.Y - gripSize - subtract, gripSize, gripSize)));
                definedGrips.Add(new GripDefinition(new ItemGrip(GripType.TopRight, false), new Rectangle((int)rect.Right + subtract, (int)rect.Y - gripSizeBig - subtract, gripSizeBig, gripSizeBig)));
                definedGrips.Add(new GripDefinition(new ItemGrip(GripType.BottomLeft, false), new Rectangle((int)rect.X - gripSizeBig - subtract, (int)rect.Bottom + subtract, gripSizeBig, gripSizeBig)));
                definedGrips.Add(new GripDefinition(new ItemGrip(GripType.BottomCenter, false), new Rectangle((int)(rect.X + (rect.Width - gripSize) / 2), (int)rect.Bottom + subtract, gripSize, gripSize)));
                definedGrips.Add(new GripDefinition(new ItemGrip(GripType.BottomRight, false), new Rectangle((int)rect.Right + subtract, (int)rect.Bottom + subtract, gripSizeBig, gripSizeBig)));
                definedGrips.Add(new GripDefinition(new ItemGrip(GripType.LeftCenter, false), new Rectangle((int)rect.X - gripSize - subtract, (int)(rect.Y + (rect.Height - gripSize) / 2), gripSize, gripSize)));
                definedGrips.Add(new GripDefinition(new ItemGrip(GripType.RightCenter, false), new Rectangle((int)rect.Right + subtract, (int)(rect.Y + (rect.Height - gripSize) / 2), gripSize, gripSize)));
                definedGrips.Add(new GripDefinition(new ItemGrip(GripType.MiddleTop, false), new Rectangle((int)(rect.X + (rect.Width - gripSize) / 2), (int)rect.Y - gripSize * 4 - subtract, gripSize, gripSize)));
                definedGrips.Add(new GripDefinition(new ItemGrip(GripType.MiddleLeft, false), new Rectangle((int)rect.X - gripSize * 4 - subtract, (int)(rect.Y + (rect.Height - gripSize) / 2), gripSize, gripSize)));
                definedGrips.Add(new GripDefinition(new ItemGrip(GripType.MiddleRight, false), new Rectangle((int)rect.Right + subtract + gripSize * 3, (int)(rect.Y + (rect.Height - gripSize) / 2), gripSize, gripSize)));
                definedGrips.Add(new GripDefinition(new ItemGrip(GripType.MiddleBottom, false), new Rectangle((int)(rect.X + (rect.Width - gripSize) / 2), (int)rect.Bottom + subtract + gripSize * 3, gripSize, gripSize)));
            }
            if (activeTool != null)
            {
                // Tool grips come after the frame grips, so where they overlap the frame grip wins
                // in GetGripTypeAt.
                definedGrips.AddRange(activeTool.GetGrips());
            }

        }
        /// <summary>
        /// Last grip seen under the pointer with no button held; null until the first move, which
        /// OnDoubleClick checks.
        /// </summary>
        private ItemGrip hoverGrip = null;
        /// <summary>
        /// Executes and records the command, then refreshes scrollbars because the content extent
        /// may have changed, and repaints.
        /// </summary>
        internal void ExecuteCommand(GarreTix.Common.Commands.Command command)
        {
            commands.Execute(command);
            SetScrollbars();
            Invalidate();
        }
        /// <summary>
        /// Records the command through AddCommand without calling Execute here, then refreshes
        /// scrollbars and repaints like ExecuteCommand.
        /// </summary>
        internal void AddExecutedCommand(GarreTix.Common.Commands.Command command)
        {
            commands.AddCommand(command, false);
            SetScrollbars();
            Invalidate();
        }
        /// <summary>
        /// The selection is cleared because undone commands may have removed or reshaped the
        /// selected elements; MainBounds is refit to the restored content.
        /// </summary>
        public void Undo()
        {
            commands.Undo();
            SetScrollbars();
            graphic.MainBounds = graphic.GetBounds();
            ClearSelection();
            Invalidate();
        }
        /// <summary>
        /// Mirrors Undo: refit MainBounds, clear the selection, repaint.
        /// </summary>
        public void Redo()
        {
            commands.Redo();
            SetScrollbars();
            graphic.MainBounds = graphic.GetBounds();
            ClearSelection();
            Invalidate();
        }

        /// <summary>
        /// Scrollbar visibility and LargeChange depend on Width and Height, so they are recomputed
        /// on every resize.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            SetScrollbars();
        }

        /// <summary>
        /// Sizes the scroll range to the content padded by at least 100 px before it, always
        /// including the origin, and reaching at least Width-100 and Height-100. Bars appear when
        /// the zoomed extent plus 100 exceeds the control or the extent starts left of or above
        /// zero.
        /// </summary>
        private void SetScrollbars()
        {
            if (graphic == null)
                return;

            Rectangle bounds = graphic.GetBounds();
            // Example: content X from 50 to 300 with Width 510 gives Left min(-50,0) = -50 and
            // Right max(300,410) = 410.
            bounds = Rectangle.FromLTRB(Math.Min(bounds.Left - 100, 0), Math.Min(bounds.Top - 100, 0), Math.Max(bounds.Right, Width - 100), Math.Max(bounds.Bottom, Height - 100));
            bool hadHScroll = horizontalScroll.Visible;
            bool hadVScroll = verticalScroll.Visible;

            // With that example at zoom 1, 410 + 100 is not greater than 510, but Left is
            // negative, so the horizontal bar is shown.
            bool horizontal = bounds.Right * drawSettings.Zoom + 100 > Width || bounds.Left < 0;
            bool vertical = bounds.Bottom * drawSettings.Zoom + 100 > Height || bounds.Top < 0;
            bottomPanel.Visible = horizontal;
            rightPanel.Visible = vertical;
            horizontalScroll.Visible = horizontal;
            verticalScroll.Visible = vertical;

            if (horizontalScroll.Visible)
            {
                int oldValue = horizontalScroll.Value;

                // The horizontal bar is shortened by the vertical bar's width so the two do not
                // overlap in the corner.
                if (verticalScroll.Visible)
                    horizontalScroll.Width = bottomPanel.Width - verticalScroll.Width;
                else
                    horizontalScroll.Width = bottomPanel.Width;

                // Range is in zoomed pixels; in the example Minimum is -50 and Maximum 510, and
                // LargeChange equal to Width makes the thumb span one view.
                horizontalScroll.Minimum = (int)(bounds.Left * drawSettings.Zoom);
                horizontalScroll.Maximum = (int)(bounds.Right * drawSettings.Zoom) + 100;
                horizontalScroll.LargeChange = Width;
                horizontalScroll.SmallChange = 30;

                // Keeps Value + LargeChange within Maximum where the range allows, pulling the
                // view back after the content or the control changed size.
                if (horizontalScroll.Value + horizontalScroll.LargeChange > horizontalScroll.Maximum)
                    horizontalScroll.Value = Math.Min(Math.Max(horizontalScroll.Maximum - horizontalScroll.LargeChange, horizontalScroll.Minimum), horizontalScroll.Maximum);

                if (horizontalScroll.Value != oldValue)
                    this.Invalidate();
            }
            else
            {
                // On hiding, Value is reset to 0 before Maximum so the value stays inside the
                // range, and the offset returns to the origin through ValueChanged.
                if (hadHScroll != horizontalScroll.Visible)
                {
                    horizontalScroll.Value = 0;
                    horizontalScroll.Maximum = 0;
                    this.Invalidate();
                }
            }

            if (verticalScroll.Visible)
            {
                int oldValue = verticalScroll.Value;

                verticalScroll.Minimum = (int)(bounds.Top * drawSettings.Zoom);
                verticalScroll.Maximum = (int)(bounds.Bottom * drawSettings.Zoom) + 100;
                verticalScroll.LargeChange = Height;
                verticalScroll.SmallChange = 30;

                if (verticalScroll.Value + verticalScroll.LargeChange > verticalScroll.Maximum)
                    verticalScroll.Value = Math.Min(Math.Max(verticalScroll.Maximum - verticalScroll.LargeChange, verticalScroll.Minimum), verticalScroll.Maximum);

                if (verticalScroll.Value != oldValue)
                    this.Invalidate();
            }
            else
            {
                if (hadVScroll != verticalScroll.Visible)
                {
                    verticalScroll.Value = 0;
                    verticalScroll.Maximum = 0;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Both Scroll and ValueChanged on both bars lead to UpdateOffset, so dragging the thumb
        /// and setting Value in code move the view alike.
        /// </summary>
        private void verticalScroll_Scroll(object sender, ScrollEventArgs e)
        {
            UpdateOffset();
        }

        private void verticalScroll_ValueChanged(object sender, EventArgs e)
        {
            UpdateOffset();
        }

        private void horizontalScroll_Scroll(object sender, ScrollEventArgs e)
        {
            UpdateOffset();
        }

        private void horizontalScroll_ValueChanged(object sender, EventArgs e)
        {
            UpdateOffset();
        }

        /// <summary>
        /// The offset is the negated scroll values in screen pixels; scrolling right by 30 shifts
        /// the drawing 30 px left.
        /// </summary>
        private void UpdateOffset()
        {
            drawSettings.Offset = new PointF(-horizontalScroll.Value, -verticalScroll.Value);
            Invalidate();
        }

        /// <summary>
        /// Delete removes the selected elements; other keys only reach the base handler.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Delete)
            {
                DeleteSelected();
            }
        }

        /// <summary>
        /// Each selected element gets a DeleteCommand and all run as one combined step, so one undo
        /// restores them together. The local list named commands shadows the field; ExecuteCommand
        /// still uses the field.
        /// </summary>
        private void DeleteSelected()
        {
            List<Command> commands = new List<Command>();
            foreach (ElleRen.Core.CustomGraphics.GraphicElement ge in selectedElements)
            {
                commands.Add(new DeleteCommand(graphic, ge));
            }
            ExecuteCommand(new CombinedCommand("Delete", commands));

            // The list is cleared in place before ActiveElement is reset, which also commits any
            // text edit.
            selectedElements.Clear();
            ActiveElement = null;
        }

        /// <summary>
        /// Collects the point indices of picked direction-point grips and deletes them with the
        /// command matching the active element's type; picked grips are cleared only for path and
        /// polyline elements.
        /// </summary>
        private void DeleteSelectedPoints()
        {
            List<int> pointIndices = new List<int>();
            foreach (ItemGrip g in selectedGrips)
            {
                if (g.Type == GripType.DirectionPoint)
                {
                    pointIndices.Add(g.PointIndex);
                }
            }

            if (activeElement is ElleRen.Core.CustomGraphics.PathElement)
            {
                if (pointIndices.Count > 0)
                {
                    ExecuteCommand(new DeletePointsCommand(graphic, (ElleRen.Core.CustomGraphics.PathElement)activeElement, pointIndices));
                }
                selectedGrips.Clear();
            }
            else if (activeElement is ElleRen.Core.CustomGraphics.PolylineElement)
            {
                if (pointIndices.Count > 0)
                {
                    ExecuteCommand(new DeletePolylinePointsCommand(graphic, (ElleRen.Core.CustomGraphics.PolylineElement)activeElement, pointIndices));
                }
                selectedGrips.Clear();
            }
        }

        /// <summary>
        /// When the user setting is on, a pointer outside the control scrolls by the overshoot. For
        /// example Width 510 and X 530 add 20 to the horizontal value, clamped to Maximum.
        /// </summary>
        private void TryAutoScroll(Point location)
        {
            if (Settings.Default.AutoScrolling)
            {
                if (location.X > Width)
                {
                    horizontalScroll.Value = Math.Min(horizontalScroll.Value + (location.X - Width), horizontalScroll.Maximum);
                    InvalidateCanvas();
                }
                else if (location.X < 0)
                {
                    horizontalScroll.Value = Math.Max(horizontalScroll.Value + location.X, horizontalScroll.Minimum);
                    InvalidateCanvas();
                }

                if (location.Y > Height)
                {
                    verticalScroll.Value = Math.Min(verticalScroll.Value + (location.Y - Height), verticalScroll.Maximum);
                    InvalidateCanvas();
                }
                else if (location.Y < 0)
                {
                    verticalScroll.Value = Math.Max(verticalScroll.Value + location.Y, verticalScroll.Minimum);
                    InvalidateCanvas();
                }

            }
        }

        private void InvalidateCanvas()
        {
            Invalidate();
        }

        /// <summary>
        /// Keeps the model point under the pointer fixed while zooming: it records that point and
        /// its fractional screen position, steps the zoom, refits the scrollbars, then scrolls the
        /// point back under the pointer.
        /// </summary>
        private void WheelZoom(int delta, Point location)
        {
            double relativeScreenPositionX = (double)location.X / (double)Width;
            double relativeScreenPositionY = (double)location.Y / (double)Height;

            // Taken before the zoom changes, while the old mapping still applies.
            PointF modelPosition = drawSettings.GetOriginal(location);

            if (delta > 0)
            {
                if (drawSettings.Zoom < 10)
                {
                    // Steps are 0.1 below 1 and 0.2 from 1 up; rounding to one decimal stops float
                    // drift. 1.0 up gives 1.2, 1.2 down gives 1.0, 1.0 down gives 0.9.
                    if (drawSettings.Zoom < 1)
                        drawSettings.Zoom = (float)Math.Round(drawSettings.Zoom + 0.10f, 1);
                    else
                        drawSettings.Zoom = (float)Math.Round(drawSettings.Zoom + 0.20f, 1);
                }
            }
            else
            {
                if (drawSettings.Zoom > 0.1f)
                {
                    if (drawSettings.Zoom <= 1)
                        drawSettings.Zoom = (float)Math.Round(drawSettings.Zoom - 0.10f, 1);
                    else
                        drawSettings.Zoom = (float)Math.Round(drawSettings.Zoom - 0.20f, 1);
                }
            }

            // Clamps to 0.1..10; for example 9.9 stepped up to 10.1 becomes 10.
            if (drawSettings.Zoom > 10)
                drawSettings.Zoom = 10;
            else if (drawSettings.Zoom < 0.1)
                drawSettings.Zoom = 0.1f;

            SetScrollbars();
            MoveViewTo(modelPosition, relativeScreenPositionX, relativeScreenPositionY);

            OnZoomChanged(new EventArgs());

            // Refresh paints at once rather than waiting for a later paint cycle.
            this.Refresh();
        }

        /// <summary>
        /// With screen = model × zoom − scroll value, solves for the scroll value that puts
        /// diagramLocation at the given fraction of the view. Width 500, zoom 2 and fraction 0.5
        /// give 125 visible model units, so model X 300 needs (300 − 125) × 2 = 350.
        /// </summary>
        private void MoveViewTo(PointF diagramLocation, double relativeScreenPositionX, double relativeScreenPositionY)
        {
            double visibleWidth = Width / drawSettings.Zoom;
            double visibleHeight = Height / drawSettings.Zoom;

            int prevediWidthX = (int)(visibleWidth * relativeScreenPositionX);
            int prevediHeightY = (int)(visibleHeight * relativeScreenPositionY);

            // Clamped to each bar's range, so near the content edges the point may not land
            // exactly under the pointer.
            verticalScroll.Value = Math.Min(Math.Max((int)((diagramLocation.Y - prevediHeightY) * drawSettings.Zoom),
                verticalScroll.Minimum), verticalScroll.Maximum);
            horizontalScroll.Value = Math.Min(Math.Max((int)((diagramLocation.X - prevediWidthX) * drawSettings.Zoom),
                horizontalScroll.Minimum), horizontalScroll.Maximum);
        }

        /// <summary>
        /// Returns the first definition containing the point, in definedGrips order, or NoneGrip.
        /// </summary>
        public ItemGrip GetGripTypeAt(Point point)
        {
            foreach (GripDefinition def in definedGrips)
            {
                if (def.Bounds.Contains(point))
                    return def.Grip;
            }
            return ItemGrip.NoneGrip;
        }

        /// <summary>
        /// Maps grip types to cursors; side anchor grips share the move cursor, and types not
        /// listed fall back to the default arrow.
        /// </summary>
        public void SetCursorForGrip(ItemGrip hoverGrip)
        {
            switch (hoverGrip.Type)
            {
                case GripType.None:
                    Cursor = Cursors.Default;
                    break;
                case GripType.LeftCenter:
                case GripType.RightCenter:
                    Cursor = Cursors.SizeWE;
                    break;
                case GripType.TopCenter:
                case GripType.BottomCenter:
                    Cursor = Cursors.SizeNS;
                    break;
                case GripType.TopLeft:
                case GripType.BottomRight:
                    Cursor = Cursors.SizeNWSE;
                    break;
                case GripType.TopRight:
                case GripType.BottomLeft:
                    Cursor = Cursors.SizeNESW;
                    break;
                case GripType.TopRightBorder:
                case GripType.BottomLeftBorder:
                case GripType.DirectionPoint:
                    Cursor = Cursors.Cross;
                    break;
                case GripType.Move:
                case GripType.MiddleTop:
                case GripType.MiddleLeft:
                case GripType.MiddleRight:
                case GripType.MiddleBottom:
                    Cursor = Cursors.SizeAll;
                    break;
                case GripType.Selection:
                    Cursor = Cursors.SizeAll;
                    break;
                default:
                    Cursor = Cursors.Default;
                    break;
            }
        }

        #region Editing mode

        /// <summary>
        /// With an active element and a grip recorded, the double click is treated as point
        /// deletion, adding the clicked grip to the picked set first; otherwise a hovered grip gets
        /// its default action.
        /// </summary>
        protected override void OnDoubleClick(EventArgs e)
        {
            // The base call raises the DoubleClick event, so ShapeEditor_DoubleClick runs before
            // the flag is set and before any point deletion.
            base.OnDoubleClick(e);
            wasDoubleClick = true;

            if (activeElement != null && (selectedGrip != null || selectedGrips.Count > 0))
            {
                if (!selectedGrips.Contains(selectedGrip))
                    selectedGrips.Add(selectedGrip);
                DeleteSelectedPoints();
            }
            else if (hoverGrip != null && hoverGrip.Type != GripType.None)
            {
                DoGripDefaultAction(hoverGrip);
            }
        }

        /// <summary>
        /// Toggles a Main anchor on the side of the given anchor grip: no anchor or an element
        /// anchor becomes a Main anchor, and an existing Main anchor is removed. Changes go
        /// straight onto the element.
        /// </summary>
        private void DoGripDefaultAction(ItemGrip hoverGrip)
        {
            if (hoverGrip == null)
                return;
            if (activeElement == null)
                return;

            switch (hoverGrip.Type)
            {
                case GripType.MiddleLeft:
                    if (activeElement.LeftAnchor == null ||
                        activeElement.LeftAnchor.Type != AnchorType.Main)
                    {
                        activeElement.LeftAnchor = new Anchor(AnchorPositionType.Left);
                        activeElement.LeftAnchor.Element = null;
                        activeElement.LeftAnchor.Type = AnchorType.Main;
                    }
                    else
                        activeElement.LeftAnchor = null;
                    break;
                case GripType.MiddleRight:
                    if (activeElement.RightAnchor == null ||
                        activeElement.RightAnchor.Type != AnchorType.Main)
                    {
                        activeElement.RightAnchor = new Anchor(AnchorPositionType.Right);
                        activeElement.RightAnchor.Element = null;
                        activeElement.RightAnchor.Type = AnchorType.Main;
                    }
                    else
                        activeElement.RightAnchor = null;
                    break;
                case GripType.MiddleTop:
                    if (activeElement.TopAnchor == null ||
                        activeElement.TopAnchor.Type != AnchorType.Main)
                    {
                        activeElement.TopAnchor = new Anchor(AnchorPositionType.Top);
                        activeElement.TopAnchor.Element = null;
                        activeElement.TopAnchor.Type = AnchorType.Main;
                    }
                    else
                        activeElement.TopAnchor = null;
                    break;
                case GripType.MiddleBottom:
                    if (activeElement.BottomAnchor == null ||
                        activeElement.BottomAnchor.Type != AnchorType.Main)
                    {
                        activeElement.BottomAnchor = new Anchor(AnchorPositionType.Bottom);
                        activeElement.BottomAnchor.Element = null;
                        activeElement.BottomAnchor.Type = AnchorType.Main;
                    }
                    else
                        activeElement.BottomAnchor = null;
                    break;
            }
        }

        /// <summary>
        /// Only ITextElement elements are edited; the text box is placed over the element's screen
        /// bounds plus 4 px on each side, filled with its text, shown and focused.
        /// </summary>
        public void StartFieldEditing(GraphicElement element)
        {
            if (element == null)
                return;

            if (element is ITextElement)
            {
                editedElement = element;

                RectangleF rect = drawSettings.Apply(editedElement.Bounds);
                rect.Inflate(4, 4);
                textBox.Bounds = Rectangle.Round(rect);

                textBox.Text = ((ITextElement)editedElement).Text;
                textBox.Visible = true;
                textBox.Focus();
            }
        }

        /// <summary>
        /// Commits the text through a SetTextCommand on the stack, then hides the box and returns
        /// focus to the control so its key handling works again.
        /// </summary>
        public void ConfirmEditing()
        {
            if (editedElement == null)
                return;

            if (editedElement is ITextElement)
            {
                Command confirmCommand = new SetTextCommand((ITextElement)editedElement, textBox.Text);
                // Goes to the stack directly, so unlike ExecuteCommand no scrollbar refresh or
                // repaint follows here.
                commands.Execute(confirmCommand);
            }
            editedElement = null;

            textBox.Visible = false;
            Focus();
        }

        private void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Plain Enter commits; Ctrl+Enter is left to the multiline text box.
            if (e.KeyCode == Keys.Enter && !e.Control)
            {
                ConfirmEditing();
            }
        }

        /// <summary>
        /// Wired in the designer; it opens text editing for the active text element on a double
        /// click.
        /// </summary>
        private void ShapeEditor_DoubleClick(object sender, EventArgs e)
        {
            if (activeElement is ITextElement)
            {
                StartFieldEditing(activeElement);
            }
        }


        #endregion

        #region Specialized

        /// <summary>
        /// Returns selectable grips whose whole rectangle lies inside bounds; grips only partly
        /// inside are skipped. Bounds must be in the same screen space as definedGrips.
        /// </summary>
        public List<ItemGrip> GetGripsAt(Rectangle bounds)
        {
            List<ItemGrip> retval = new List<ItemGrip>();
            foreach (GripDefinition gripDef in definedGrips)
            {
                if (gripDef.Grip.IsSelectable)
                {
                    if (bounds.Contains(gripDef.Bounds))
                    {
                        retval.Add(gripDef.Grip);
                    }
                }
            }
            return retval;
        }

        #endregion

        /// <summary>
        /// Context menu entry for deleting the picked points of the active element.
        /// </summary>
        private void deletePointsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteSelectedPoints();
        }

        /// <summary>
        /// Context menu entry with the same effect as the Delete key.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteSelected();
        }

        /// <summary>
        /// Replaces the whole selection with this one element.
        /// </summary>
        internal void Select(GraphicElement element)
        {
            Select(element, true);
        }

        /// <summary>
        /// Sets ActiveElement first, committing any text edit and resetting the group cache, then
        /// toggles the element in the list. Without clearing, a click on an already selected
        /// element removes it from the list while it stays active. The event is always raised.
        /// </summary>
        internal void Select(GraphicElement element, bool clearPreviousSelection)
        {
            ActiveElement = element;
            if (clearPreviousSelection)
            {
                selectedElements.Clear();
            }
            if (selectedElements.Contains(element))
            {
                selectedElements.Remove(element);
            }
            else
            {
                selectedElements.Add(element);
            }
            OnSelectionChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Resets the active element and empties the list in place; no SelectionChanged is raised.
        /// </summary>
        internal void ClearSelection()
        {
            ActiveElement = null;
            selectedElements.Clear();
        }

        /// <summary>
        /// Localizes this control's child controls and returns the localizer; the constructor calls
        /// it right after the controls are created.
        /// </summary>
        public SpecializedLocalizer ApplyLocalization()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);
            localizer.AutoLocalizeControl(this);
            return localizer;
        }

        /// <summary>
        /// Fixed name of this control for localization.
        /// </summary>
        public string LocalizedFormName
        {
            get { return "GraphicsEditor"; }
        }
    }
}
