/*
 * Handles the canvas side of the diagram control: stepping through a diagram's active fields,
 * keeping the in-place edit boxes tidy and tied to type auto-complete, scrolling and zooming the
 * view, starting field editing on an element, reporting drags of the horizontal splitter, and
 * starting a mouse press on the canvas. The scroll bars are the shared state for the view. Most
 * view methods turn a diagram or screen position into scroll values, clamp them to the bars'
 * Minimum and Maximum, and then repaint through InvalidateCanvas. A press first finishes any press
 * whose release was missed, then gives the context toolbar and hover icon a chance to take it.
 * Only after that does it reach CanvasProcessor, and ActivateGrip then runs on the grip picked at
 * the press point. Auto scrolling sets autoScrollDirection in TryAutoScroll, and ScrollTowardEdge
 * steps the view either once per drag-drop event or on each scroll timer tick.
 */
using GDI = System.Drawing;
using GP = System.Drawing.Drawing2D;
using Forms = System.Windows.Forms;

using Diagram = ElleRen.Core.Projecting.Diagram;
using GarreTix;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

using Forms2 = System.Windows.Forms;

using Diagram2 = ElleRen.Core.Projecting.Diagram;

using GarreTix.Controls;

using ElleRen;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Common;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Flowchart;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.DiagramRendering.Grips;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.Projecting.Model;
using ElleRen.DiagramControl;
using GarreTix.Common.Gui.Rendering;
using GarreTix.Controls.ThemedControls;
using GarreTix.Common.Drawing;
using GarreTix.Common.Gui;
using ElleRen.Properties;
using ToolDefinition = ElleRen.Core.Diagramming.Tools.ToolDefinition;
using GarreTix.Common.Gui.Scrollable;
using GarreTix.Common.Gui.Resizing;
using GarreTix.Common.Commands;
using GarreTix.Localization;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Projecting.Settings;
using ElleRen.Core.Diagramming.Tools.Drawing;
using ElleRen.Core.DiagramItems;
using System.Runtime.CompilerServices;
using System.Reflection;
using IContextEditor = GarreTix.Common.Commands.IContextEditor;
using IClipboardEditor = GarreTix.Common.Commands.IClipboardEditor;
using ApplicationRenderer = GarreTix.Common.Gui.Rendering.ApplicationRenderer;
using DiagramEventArgs = ElleRen.Core.Projecting.DiagramEventArgs;

namespace ElleRen
{
    public partial class SimDiagramControl : UserControl, ILocalizable, IGlobalScrollable, IZoomable, IClipboardEditor, IContextEditor, ElleRen.Core.CommandProcessing.IDiagramEditor
    {
        /// <summary>
        /// Moves currentActiveFieldIndex one step forward, or back when reverseOrder is set, and
        /// resolves that entry to a field on the element whose Iid matches. The result is null and
        /// the index is left alone when the list is null or empty or the step would leave the
        /// range. For example, with three entries and the index at 2, a forward step returns null
        /// and the index stays at 2. When no element matches, null is returned but the index has
        /// still moved.
        /// </summary>
        private Core.Projecting.DiagramNavigableField GetNextFieldByTemplate(bool reverseOrder)
        {
            if (Diagram.ActiveFields == null || Diagram.ActiveFields.Count == 0) return null;
            var delta = reverseOrder ? -1 : 1;
            if (currentActiveFieldIndex + delta < Diagram.ActiveFields.Count && (currentActiveFieldIndex + delta >= 0))
            {
                currentActiveFieldIndex += delta;
                var activeField = Diagram.ActiveFields[currentActiveFieldIndex];
                // Several elements could match the predicate; only the first one is used.
                var elements = Diagram.FindElements(x => x.Iid == activeField.ElementIid);
                var element = elements.FirstOrDefault();
                if (element is not null)
                {
                    // An empty FieldId stands for the element's default field; any other id is
                    // looked up on the model element and then mapped to the element's own field.
                    if (string.IsNullOrEmpty(activeField.FieldId))
                        return element.GetDefaultField();
                    else
                    {
                        var fld = element.ModelElement.GetFieldById(activeField.FieldId);
                        return element.GetField(fld);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Does nothing when no field is being edited, because ProcessAutoCompleteOnTextChange
        /// reads EditedField without a null check.
        /// </summary>
        private void ValueComboBox_TextChanged(object sender, EventArgs e)
        {
            if (EditedField == null) return;

            // When the type auto-complete control has taken over the check, the combo box's own
            // auto-complete list is hidden so that only one list is shown.
            if (ProcessAutoCompleteOnTextChange(sender, e))
                valueComboBox.HideAutoComplete();

            // The typed text can change the size the editor needs, so the box is placed again
            // after every change.
            UpdateEditBoxPosition();
        }

        /// <summary>
        /// Returns true only when the sender is one of the four text control kinds and the edited
        /// field has type auto-complete. The field either holds a syntactic item itself, or is the
        /// name field of a model element that is syntactic or UML-typed. The caller must make sure
        /// EditedField is not null.
        /// </summary>
        private bool ProcessAutoCompleteOnTextChange(object sender, EventArgs e)
        {
            var ctrl = sender as Control;
            if ((ctrl is TextBox || ctrl is ComboBox || ctrl is ThemedTextBox || ctrl is ThemedComboBox) && ctrl != null)
            {
                if (EditedField.FieldObject is ISyntacticItem item)
                {
                    typeAutoCompleteControl.Target = item;
                    typeAutoCompleteControl.Project = Project;
                    typeAutoCompleteControl.TargetDiagram = Diagram;
                    typeAutoCompleteControl.ShowTypes = true;
                    typeAutoCompleteControl.ShowClassifiers = true;
                    typeAutoCompleteControl.CheckAutoComplete(ctrl);
                    return true;
                }
                else if (EditedField.IsNameField() && (EditedField.Parent.ModelElement is ISyntacticItem || EditedField.Parent.ModelElement is IUmlTypedElement))
                {
                    typeAutoCompleteControl.Target = EditedField.Parent.ModelElement as ISyntacticItem;
                    typeAutoCompleteControl.Project = Project;
                    typeAutoCompleteControl.TargetDiagram = Diagram;
                    typeAutoCompleteControl.ShowTypes = EditedField.Parent.ModelElement is IUmlTypedElement;
                    typeAutoCompleteControl.ShowClassifiers = true;
                    typeAutoCompleteControl.CheckAutoComplete(ctrl);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Assigning Text inside TextChanged raises TextChanged again. The second pass finds the
        /// text already fixed and free of newlines, so the recursion stops after one level.
        /// </summary>
        private void ValueTextBox_TextChanged(object sender, EventArgs e)
        {
            if (EditedField == null) return;
            // Assigning Text resets the caret and selection, so both are saved first and put back
            // after the rewrite.
            var carret = valueTextBox.SelectionStart;
            var selected = valueTextBox.SelectionLength;
            var fixedText = GarreTix.Common.Utils.StringUtils.FixLines(valueTextBox.Text, null);
            if (fixedText != valueTextBox.Text)
            {
                valueTextBox.Text = fixedText;
                valueTextBox.SelectionStart = carret;
                valueTextBox.SelectionLength = selected;
            }

            // Single-line fields drop any line breaks that were typed or pasted, so "ab" + NewLine
            // + "cd" becomes "abcd". The saved selection offsets are then applied to the shortened
            // text.
            if (!EditedField.MultilineText)
            {
                if (valueTextBox.Text.Contains(Environment.NewLine))
                {
                    var start = valueTextBox.SelectionStart;
                    var length = valueTextBox.SelectionLength;
                    valueTextBox.Text = valueTextBox.Text.Replace(Environment.NewLine, "");
                    valueTextBox.SelectionStart = start;
                    valueTextBox.SelectionLength = length;
                }
            }

            // Unlike the combo box handler, the result is ignored here, because there is no
            // built-in list to hide.
            ProcessAutoCompleteOnTextChange(sender, e);

            UpdateEditBoxPosition();
        }

        /// <summary>
        /// A maxWidth of 0 means no wrapping, and an empty SizeF is passed as the layout size. Any
        /// other value wraps the text at that width. Measuring uses the shared measureGraphics, not
        /// a new Graphics for each call.
        /// </summary>
        private SizeF MeasureTextBounds(Font font, string text, int maxWidth)
        {
            if (maxWidth == 0)
                return DrawingUtils.MeasureString(measureGraphics, text, font, new SizeF(), null);
            else
                return DrawingUtils.MeasureString(measureGraphics, text, font, maxWidth, null);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            // Clearing the recorded buttons stops Canvas_MouseDown from replaying a MouseUp for a
            // press whose release happened after focus left.
            pressedMouseButtons = 0;
        }

        /// <summary>
        /// A null element is ignored, and selecting is optional. The scroll bars are recalculated
        /// before AdjustViewTo so that it clamps against ranges that fit the current diagram.
        /// </summary>
        public void NavigateToElement(IConcreteDiagramElement element, bool selectElement)
        {
            if (element == null) return;

            if (selectElement)
            {
                Selection.SelectElement(element);
            }

            InvalidateCanvas();
            SetScrollbars();
            AdjustViewTo(element.Bounds);
        }

        public void SelectElement(IConcreteDiagramElement element)
        {
            Selection.SelectElement(element);
            InvalidateCanvas();
        }

        /// <summary>
        /// Multiplies the diagram point by scaleZoom. If the result falls outside the canvas, the
        /// view is scrolled so that the point sits half the control's Width and Height from the
        /// top-left, clamped to the bars. For example, point (1000, 400) at scaleZoom 2 gives
        /// (2000, 800), and with an 800×400 control the bars move to 1600 and 600.
        /// </summary>
        private void AdjustViewTo(PointF pointF)
        {
            using (var graphics = CreateGraphics())
            using (var drawer = new DiagramDrawer(graphics, Diagram, true, renderingQuality, antiAliasing, this.DeviceDpi))
            {
                drawer.TextContrast = textContrast;
                drawer.TextRenderingHint = textRenderingHint;
                drawer.DrawArea = DrawArea;
                drawer.Zoom = Zoom;
                var rectangle = new PointF(
                    pointF.X * scaleZoom, 
                    pointF.Y * scaleZoom);

                if (!canvas.ClientRectangle.Contains(Point.Round(rectangle)))
                {
                    // Coordinates at or beyond DrawingUtils.MaximalCoordinateValue are skipped,
                    // which leaves the view as it is.
                    if (Math.Abs(rectangle.X) < DrawingUtils.MaximalCoordinateValue && Math.Abs(rectangle.Y) < DrawingUtils.MaximalCoordinateValue)
                    {
                        horizontalScroll.Value = Math.Min(Math.Max((int)(rectangle.X - Width / 2), horizontalScroll.Minimum), horizontalScroll.Maximum);
                        verticalScroll.Value = Math.Min(Math.Max((int)(rectangle.Y - Height / 2), verticalScroll.Minimum), verticalScroll.Maximum);
                    }
                }
            }
        }

        /// <summary>
        /// Scrolls by the smallest amount that brings the element's screen rectangle inside the
        /// canvas, leaving a 20 px margin. Nothing happens when the rectangle already fits
        /// completely.
        /// </summary>
        private void AdjustViewTo(RectangleF bounds)
        {
            using (var graphics = CreateGraphics())
            using (var drawer = new DiagramDrawer(graphics, Diagram, true, renderingQuality, antiAliasing, this.DeviceDpi))
            {
                drawer.TextContrast = textContrast;
                drawer.TextRenderingHint = textRenderingHint;
                drawer.DrawArea = DrawArea;
                drawer.Zoom = Zoom;

                // The drawer is set up with the control's current zoom and draw area, so the
                // conversion gives canvas pixels as they are shown now.
                var rectangle = drawer.RectangleToScreen(bounds);
                
                if (!canvas.ClientRectangle.Contains(rectangle))
                {
                    if (Math.Abs(rectangle.X) < DrawingUtils.MaximalCoordinateValue && Math.Abs(rectangle.Y) < DrawingUtils.MaximalCoordinateValue)
                    {
                        int addedVerticalScroll = 0;
                        // Bottom overflow is checked before top overflow, so a rectangle taller
                        // than the canvas is lined up by its bottom. For example, with a canvas
                        // 500 high and a rectangle at Y 450 that is 100 high, the scroll is 450 −
                        // 500 + 100 + 20 = 70, which leaves the bottom 20 px above the edge.
                        if (rectangle.Bottom > canvas.Height)
                        {
                            addedVerticalScroll = rectangle.Y - canvas.Height + rectangle.Height + 20;
                        }
                        else if (rectangle.Y < 0)
                        {
                            // A rectangle starting above the view, for example at Y −30, scrolls
                            // by −50 so that its top ends 20 px below the upper edge.
                            addedVerticalScroll = rectangle.Y - 20;
                        }

                        int addedHorizontalScroll = 0;
                        if (rectangle.Right > canvas.Width)
                        {
                            addedHorizontalScroll = rectangle.X - canvas.Width + rectangle.Width + 20;
                        }
                        else if (rectangle.X < 0)
                        {
                            addedHorizontalScroll = rectangle.X - 20;
                        }

                        SmoothScrollTo(horizontalScroll, verticalScroll, horizontalScroll.Value + addedHorizontalScroll, verticalScroll.Value + addedVerticalScroll);
                    }
                }
            }
        }

        /// <summary>
        /// screenPoint is relative to the current view, so the current scroll value is added before
        /// half the control size is taken away. For example, with the scroll at 100, X at 700 and
        /// Width 800, the new value is 100 + 700 − 400 = 400, which puts the point in the middle.
        /// </summary>
        private void CenterViewTo(PointF screenPoint)
        {
            using (var graphics = CreateGraphics())
            using (var drawer = new DiagramDrawer(graphics, Diagram, true, renderingQuality, antiAliasing, this.DeviceDpi))
            {
                drawer.TextContrast = textContrast;
                drawer.TextRenderingHint = textRenderingHint;
                drawer.DrawArea = DrawArea;
                drawer.Zoom = Zoom;

                if (Math.Abs(screenPoint.X) < DrawingUtils.MaximalCoordinateValue && Math.Abs(screenPoint.Y) < DrawingUtils.MaximalCoordinateValue)
                {
                    horizontalScroll.Value = Math.Min(Math.Max((int)(screenPoint.X + horizontalScroll.Value - Width / 2), horizontalScroll.Minimum), horizontalScroll.Maximum);
                    verticalScroll.Value = Math.Min(Math.Max((int)(screenPoint.Y + verticalScroll.Value - Height / 2), verticalScroll.Minimum), verticalScroll.Maximum);
                }
            }
        }

        internal void Reselect()
        {
            // Editing is cancelled first so that no open editor stays on a field whose selection
            // is about to be rebuilt. The grips are then rebuilt from the new selection.
            CancelEditing();
            Selection.UpdateSelection();
            UpdateGrips();
            if (!Canvas.SuppressUpdate) Invalidate();
        }

        /// <summary>
        /// Returns the raw scroll values, which are screen pixels already multiplied by the zoom
        /// (NavigateViewTo multiplies by scaleZoom), not diagram units.
        /// </summary>
        public PointF GetViewLocation()
        {
            return new PointF(horizontalScroll.Value, verticalScroll.Value);
        }

        // The edge that the pointer is near while a tool drags (-1, 0 or 1 on each axis).
        private Point autoScrollDirection;

        /// <summary>
        /// Near an edge of the canvas (within autoScrollMargin) while a tool drags, the view scrolls
        /// toward that edge: a drag and drop scrolls a step on each of its events, which go on while
        /// the pointer rests; a mouse drag lets the scroll timer step until the pointer leaves the
        /// edge or the button is let go. Auto scrolling is an option.
        /// </summary>
        private void TryAutoScroll(Point location, bool dragDrop)
        {
            // With the setting turned off, nothing is recorded and the timer is neither started
            // nor stopped here.
            if (!ElleRen.Properties.Settings.Default.AutoScrolling)
                return;

            // Each axis is −1 inside the near margin, 1 inside the far margin and 0 elsewhere. For
            // example, with a margin of 20 on a canvas 500 wide, X 490 gives 1 and X 10 gives −1.
            // A corner sets both axes.
            int dx = location.X < autoScrollMargin ? -1 : location.X > canvas.Width - autoScrollMargin ? 1 : 0;
            int dy = location.Y < autoScrollMargin ? -1 : location.Y > canvas.Height - autoScrollMargin ? 1 : 0;
            autoScrollDirection = new Point(dx, dy);

            // Leaving every edge stops the timer. A drag-drop steps at once because its events
            // keep coming, and a mouse drag starts the timer only if it is not already running.
            if (autoScrollDirection == Point.Empty)
                StopAutoScrolling();
            else if (dragDrop)
                ScrollTowardEdge();
            else if (!scrollTimer.Enabled)
                scrollTimer.Start();
        }

        private void StopAutoScrolling()
        {
            scrollTimer.Stop();
            // Clearing the direction as well makes a tick that is already queued stop the timer
            // instead of scrolling.
            autoScrollDirection = Point.Empty;
        }

        private void ScrollTimer_Tick(object sender, EventArgs e)
        {
            if (autoScrollDirection == Point.Empty)
                scrollTimer.Stop();
            else
                ScrollTowardEdge();
        }

        /// <summary>
        /// Moves each bar by SmallChange times its direction, clamped to its range. An axis with
        /// direction 0 keeps its value.
        /// </summary>
        private void ScrollTowardEdge()
        {
            horizontalScroll.Value = Math.Max(Math.Min(horizontalScroll.Value + autoScrollDirection.X * horizontalScroll.SmallChange, horizontalScroll.Maximum), horizontalScroll.Minimum);
            verticalScroll.Value = Math.Max(Math.Min(verticalScroll.Value + autoScrollDirection.Y * verticalScroll.SmallChange, verticalScroll.Maximum), verticalScroll.Minimum);
            InvalidateCanvas();
        }

        /// <summary>
        /// Zooms so that the given diagram area just fits the canvas, then scrolls its top-left
        /// corner to the view's corner. An empty area, or a canvas not laid out yet, changes nothing.
        /// </summary>
        public void ZoomView(Rectangle bounds)
        {
            // Zoom is the smaller of the width and height ratios, divided by scaleFactor, so the
            // whole area fits. For example, an 800×600 canvas and a 400×400 area give min(2, 1.5)
            // = 1.5 before the division. A zero-sized area or canvas would otherwise divide by
            // zero.
            if (bounds.Width <= 0 || bounds.Height <= 0 || canvas.Width <= 0 || canvas.Height <= 0) return;

            Zoom = Math.Min(canvas.Width / (float)bounds.Width, canvas.Height / (float)bounds.Height) / scaleFactor;
            NavigateViewTo(bounds.Location);
        }

        /// <summary>
        /// Fits the whole diagram to the canvas (both sides, or only its width or height), or steps
        /// the zoom as the keyboard does (in by 0.2, out by 0.1, back to 1).
        /// </summary>
        public void ZoomView(ZoomType zoomType)
        {
            // The diagram bounds are rounded to whole units and worked out for every zoom type,
            // even those that only step the zoom.
            var bounds = Rectangle.Round(Diagram.GetBounds());

            switch (zoomType)
            {
                // Zooming in adds 0.2 and zooming out takes away 0.1, so one step in followed by
                // one step out does not return to the starting zoom.
                case ZoomType.ZoomIn: Zoom += 0.2f; break;
                case ZoomType.ZoomOut: Zoom -= 0.1f; break;
                case ZoomType.Normal: Zoom = 1; break;
                case ZoomType.FitToWidth:
                case ZoomType.AutoFitToWidth:
                    // A zero width leaves the zoom unchanged, but the view still moves to the
                    // bounds' corner.
                    if (bounds.Width > 0 && canvas.Width > 0) Zoom = canvas.Width / (float)bounds.Width / scaleFactor;
                    NavigateViewTo(bounds.Location);
                    break;
                case ZoomType.FitToHeight:
                case ZoomType.AutoFitToHeight:
                    if (bounds.Height > 0 && canvas.Height > 0) Zoom = canvas.Height / (float)bounds.Height / scaleFactor;
                    NavigateViewTo(bounds.Location);
                    break;
                // Any other type, including fitting both sides, goes to ZoomView(Rectangle), which
                // changes nothing when the diagram bounds are empty.
                default:
                    ZoomView(bounds);
                    break;
            }

            InvalidateCanvas();
        }

        /// <summary>
        /// Turns a diagram point into scroll values by multiplying it by scaleZoom and clamping.
        /// For example, (50, 30) at scaleZoom 1.5 gives (75, 45).
        /// </summary>
        internal void NavigateViewTo(Point point)
        {
            var tmpZoom = scaleZoom;
            horizontalScroll.Value = Math.Max(Math.Min((int)(point.X*tmpZoom), horizontalScroll.Maximum), horizontalScroll.Minimum);
            verticalScroll.Value = Math.Max(Math.Min((int)(point.Y*tmpZoom), verticalScroll.Maximum), verticalScroll.Minimum);
            InvalidateCanvas();

        }

        /// <summary>
        /// Scrolls only along an axis where the bounds leave the visible canvas. The near edge is
        /// checked first, so bounds that stick out on both sides are lined up by their left or top
        /// edge. The far-edge targets use the visible area's size in diagram units, taken from the
        /// canvas rectangle.
        /// </summary>
        internal void NavigateViewIfNotVisible(Rectangle bounds)
        {
            var canvasRect = new Rectangle(0, 0, canvas.Width, canvas.Height);
            var diagramSize = DiagramRectangleFromScreen(canvasRect);
            var boundsInView = DiagramRectangleToScreen(bounds);

            var newHoriz = horizontalScroll.Value;
            var newVert = verticalScroll.Value;

            if (boundsInView.X < 0)
            {
                newHoriz = (int)(bounds.X*scaleZoom);
            }
            else if (boundsInView.Right > canvasRect.Width)
            {
                newHoriz = (int)(bounds.Right*scaleZoom - (diagramSize.Width*zoom));
            }

            if (boundsInView.Y < 0)
            {
                newVert = (int)(bounds.Y*scaleZoom);
            }
            else if (boundsInView.Bottom > canvasRect.Height)
            {
                newVert = (int)(bounds.Bottom*scaleZoom - diagramSize.Height*scaleZoom);
            }

            // Called even when neither axis changed, in which case the target is simply the
            // current position.
            SmoothScrollTo(horizontalScroll, verticalScroll, newHoriz, newVert);
            InvalidateCanvas();
        }

        internal void InvokeSelectedItemsChange()
        {
            OnItemChanged(new ItemChangeEventArgs(Selection.Elements));
        }

        internal void SelectElements(IEnumerable<IConcreteDiagramElement> items)
        {
            // The sequence is turned into a list before the selection gets it, so a lazy query
            // runs exactly once.
            Selection.SelectElements(items.ToList());
        }

        public void SelectAndEdit(IConcreteDiagramElement item)
        {
            // A field that is already open is confirmed, not discarded, before the new element's
            // name is edited.
            if (EditedField != null)
            {
                ConfirmEditing(false, false);
            }

            SelectAndEditName(item);        
            
            InvalidateCanvas();
        }

        /// <summary>
        /// Draws the element once onto a throwaway 1×1 bitmap before looking up the field, so the
        /// lookup and the editor work on an element that has just been drawn. The field becomes the
        /// hover field and the element the selection before StartFieldEditing is called. A null
        /// item does nothing.
        /// </summary>
        public void SelectAndEdit(IConcreteDiagramElement item, IElementField field)
        {
            if (item != null)
            {
                using (var bitmap = new Bitmap(1, 1))
                using (var drawer = new DiagramDrawer(Graphics.FromImage(bitmap), true, this.DeviceDpi))
                {
                    item.Draw(drawer, new DrawingParameters(true, false, false));
                    canvasProcessor.HoverField = item.GetField(field);
                    Selection.Element = item;
                    StartFieldEditing();
                }
            }
        }

        public void SelectAndEdit(IConcreteDiagramElement item, string fieldName, int fieldIndex)
        {
            if (item != null)
            {
                using (var bitmap = new Bitmap(1, 1))
                using (var drawer = new DiagramDrawer(Graphics.FromImage(bitmap), true, this.DeviceDpi))
                {
                    item.Draw(drawer, new DrawingParameters(true, false, false));
                    // The field is found by name and by index among fields of that name.
                    canvasProcessor.HoverField = item.GetField(fieldName, fieldIndex);
                    Selection.Element = item;
                    StartFieldEditing();
                }
            }
        }

        public void SelectAndEditName(IConcreteDiagramElement item)
        {
            if (item != null)
            {
                using (var bitmap = new Bitmap(1, 1))
                using (var drawer = new DiagramDrawer(Graphics.FromImage(bitmap), true, this.DeviceDpi))
                {
                    // Unlike the other overloads, this one refreshes the layout before drawing,
                    // then edits the element's default field.
                    item.RefreshLayout();
                    item.Draw(drawer, new DrawingParameters(true, false, false));

                    canvasProcessor.HoverField = item.GetDefaultField();
                    Selection.Element = item;
                    StartFieldEditing();
                }
            }
        }

        /// <summary>
        /// Reports a left-button drag as a splitter position measured from the control's
        /// grandparent: the splitter's screen top, minus the grandparent's screen top, plus the
        /// pointer Y. For example, 700 − 100 + 3 gives 603. Parent.Parent must be present.
        /// </summary>
        private void HorizontalSplitter_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Point pt = horizontalSplitter.PointToScreen(Point.Empty);
                Point pt2 = Parent.Parent.PointToScreen(Point.Empty);
                int x = pt.Y - pt2.Y + e.Y;
                OnSplitterMoving(new Forms2.SplitterEventArgs(e.X, e.Y, 0, x));
            }
        }

        private void HorizontalSplitter_MouseDown(object sender, MouseEventArgs e)
        {
            canvas.Focus();
            OnSplitterClicked(EventArgs.Empty);
            // Clicking the splitter hides it after notifying listeners. The canvas takes focus
            // first.
            ShowHorizontalSplitter = false;
        }

        private void HorizontalSplitter_DoubleClick(object sender, EventArgs e)
        {
            OnSplitterDoubleClicked(EventArgs.Empty);
        }

        /// <summary>
        /// Unlike MouseMove, the final position is reported whatever button was released.
        /// </summary>
        private void HorizontalSplitter_MouseUp(object sender, MouseEventArgs e)
        {
            Point pt = horizontalSplitter.PointToScreen(Point.Empty);
            Point pt2 = Parent.Parent.PointToScreen(Point.Empty);
            int x = pt.Y - pt2.Y + e.Y;
            OnSplitterMoved(new Forms2.SplitterEventArgs(e.X, e.Y, 0, x));
        }

        /// <summary>
        /// Fills the splitter with the scrollbar background and draws two 2 px grip bars inset 4 px
        /// from each side, starting 2 px above and 2 px below the middle. For example, at a height
        /// of 10 the bars start at Y 3 and Y 7.
        /// </summary>
        private void HorizontalSplitter_Paint(object sender, PaintEventArgs e)
        {
            var gr = e.Graphics;
            var rec = new Rectangle(0, 0, horizontalSplitter.Width, horizontalSplitter.Height);

            using (var brush = new SolidBrush(ApplicationRenderer.BasicStyle.ScrollbarBackgroundColor))
            {
                gr.FillRectangle(brush, rec);
                using (var brush2 = new SolidBrush(ApplicationRenderer.BasicStyle.ScrollbarThumbBackgroundColor))
                {
                    gr.FillRectangle(brush2, new Rectangle(4, rec.Y + (rec.Height / 2) - 2, rec.Width - 8, 2));
                    gr.FillRectangle(brush2, new Rectangle(4, rec.Y + (rec.Height / 2) + 2, rec.Width - 8, 2));
                }
            }
        }

        private void Canvas_MouseDown(object sender, MouseEventArgs e)
        {
            // If a button is still recorded as pressed, its release was never seen, so a synthetic
            // MouseUp finishes that press first. The context menu is suppressed while it runs, and
            // the flag is reset in finally even if MouseUp throws.
            if (pressedMouseButtons != MouseButtons.None)
            {
                var mouseEventArgs = new MouseEventArgs(pressedMouseButtons, e.Clicks, e.X, e.Y, e.Delta);
                try
                {
                    suppressContextMenu = true;
                    Canvas_MouseUp(sender, mouseEventArgs);
                }
                finally
                {
                    suppressContextMenu = false;
                }
            }

            // The back and forward mouse buttons only move through the selection history and skip
            // all canvas handling.
            if (e.Button == MouseButtons.XButton1)
            {
                mainForm.ApplicationProcessor.Execute(CommandCatalog.PreviousSelection);
                return;
            }
            else if (e.Button == MouseButtons.XButton2)
            {
                mainForm.ApplicationProcessor.Execute(CommandCatalog.NextSelection);
                return;
            }

            base.OnMouseDown(e);

            AssociatedProcessor.EnterContextEditor(this);

            // A field editor that is still open is confirmed before the new press can change the
            // selection.
            if (IsDisplayedFieldEditor())
                ConfirmEditing(false, false);

            canvas.Focus();

            if (ActiveTool != null)
                ActiveTool.Canvas = CanvasProcessor;

            CancelSmartLocations();

            // The press state is recorded before the toolbar and icon checks, so a press they take
            // is still known as pressed.
            pressedMouseButtons = e.Button;
            startLocation = e.Location;
            lastLocation = e.Location;

            // The hover location is given in diagram coordinates, not in canvas pixels.
            canvasProcessor.SetHoverLocation(GetRealLocation((int)lastLocation.X, (int)lastLocation.Y));
            lastDiagramBounds = Rectangle.Empty;

            // the selection before the press, which a second click on the selected element renames
            Selection.SetLastSelectedItems();
            Selection.UpdateSelectionGroup();

            // A press taken by the context toolbar or the hover icon stops here and does not reach
            // the rulers, grips or active tool.
            if (contextToolbar != null && contextToolbar.Visible && contextToolbar.MouseDown(e))
            {
                contextToolbar.IsMouseDown = true;
                return;
            }

            if (hoverIcon != null && ProcessHoverIconMouseDown(hoverIcon, e))
            {
                return;
            }

            var location = GetRealLocation(e.X, e.Y);
            UpdateRulersStart(location);

            UpdateGridSettings();
            InvalidateSelected();
            // The grip under the pointer is chosen before GetPenModifiers, which copies
            // GripLayer.SelectedGrip into the modifiers.
            GripLayer.SetSelectedGrip(e.Location);

            // This runs before CanvasProcessor.MouseDown, so the press reaches the canvas after
            // the smart connector tool has been set.
            ProcessAutoConnectorTool(e);

            var penModifiers = GetPenModifiers(e);

            CanvasProcessor.MouseDown(location, e.Location, penModifiers);

            // Sets the selected grip back to the one captured in the pen modifiers, even if
            // MouseDown picked a different one.
            ActivateGrip(penModifiers);

            // Snapping for this drag is measured from the active element's bounds at the moment of
            // the press.
            if (ActiveElement != null)
                GridSettings.BeginSnapSession(ActiveElement.Bounds);
        }

        /// <summary>
        /// Acts only on a grip whose type is not None. It runs the selected element's activate
        /// command through the project and sets whether the rotation centre may move. LinkTarget
        /// allows it, Resize leaves it as it was, and every other type forbids it. A SubResource
        /// grip opens the diagram it refers to.
        /// </summary>
        private void ActivateGrip(ElleRen.Core.Diagramming.Canvas.PenModifiers penModifiers)
        {
            GripLayer.SelectedGrip = penModifiers.Grip;
            if (GripLayer.SelectedGrip != null && GripLayer.SelectedGrip.Type != GripType.None)
            {
                var command = Selection.Element?.GetGripCommand(CanvasProcessor, GripLayer.SelectedGrip, ItemGripAction.Activate);
                if (command != null)
                    Project.Execute(command);

                if (GripLayer.SelectedGrip.Type == GripType.LinkTarget)
                {
                    GripLayer.AllowChangeRotationCenter = true;
                }
                else if (GripLayer.SelectedGrip.Type != GripType.Resize)
                {
                    GripLayer.AllowChangeRotationCenter = false;
                }

                if (GripLayer.SelectedGrip.Type == GripType.SubResource)
                {
                    // The grip's tag is either a field, in which case its first associated diagram
                    // is opened, or a diagram itself. Any other tag opens nothing.
                    var subResource = GripLayer.SelectedGrip.Tag as BaseField;
                    if (subResource != null)
                    {
                        var diagram = subResource.AssociatedDiagrams.FirstOrDefault();
                        if (diagram != null)
                        {
                            OnDiagramOpening(new DiagramEventArgs(diagram));
                        }
                    }
                    else
                    {
                        var diagram = GripLayer.SelectedGrip.Tag as Diagram;
                        if (diagram != null)
                        {
                            OnDiagramOpening(new DiagramEventArgs(diagram));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A hovered or selected grip with high priority wins, and no snap point is set. Otherwise
        /// the snap point under the pointer becomes the start of a smart connector. This switch
        /// happens only while no tool or the selection tool is active and the pointer is not over a
        /// relation or a sequence action.
        /// </summary>
        private void ProcessAutoConnectorTool(MouseEventArgs e)
        {
            if ((GripLayer.HoverGrip != null && GripLayer.HoverGrip != ItemGrip.NoneGrip && GripLayer.HoverGrip.HasHighPriority) ||
                (GripLayer.SelectedGrip != null && GripLayer.SelectedGrip != ItemGrip.NoneGrip && GripLayer.SelectedGrip.HasHighPriority))
            {
                return;
            }

            var canvasProcessor = CanvasProcessor;
            canvasProcessor.HoverSnapPoint = IsOverSnapPoint(e.Location)
                ? GridSettings.GetHoverSnapPoint(GetRealLocation(e.Location.X, e.Location.Y))?.Location
                : null;

            if (CanvasProcessor.HoverSnapPoint != null
             && (ActiveTool == null || ActiveTool is Core.Diagramming.Tools.Common.SelectionTool)
             && !(HoverElement is ConcreteRelation)
             && !(HoverElement is ConcreteUmlSequenceAction))
            {
                // The start point is locked to the snap point. New elements take the size of the
                // element the snap points belong to, or 100×100 when there is none.
                canvasProcessor.Context.SetActiveTool(Core.Diagramming.Tools.Catalogs.CommonToolCatalog.SmartSnapConnectorTool, false, new SmartConnectorToolParameters()
                {
                    LockStartPoint = true,
                    DefaultElementSize = GridSettings.SnapPointsFor?.Size ?? new SizeF(100, 100),
                    SnapPoint = CanvasProcessor.HoverSnapPoint
                });
            }
        }

        /// <summary>
        /// Snapping is refused while a grip is being dragged over an element other than the
        /// selected one, and over any hovered element less than 50 units wide or high. For example,
        /// a 40×200 element offers no snap point.
        /// </summary>
        private bool IsOverSnapPoint(Point location)
        {
            bool isOver = GridSettings.IsOverSnapPoint(GetRealLocation(location.X, location.Y));
            if (GripLayer.SelectedGrip != null
             && GripLayer.SelectedGrip.Type != GripType.None
             && HoverElement != null
             && Selection.Element != null
             && HoverElement != Selection.Element)
                isOver = false;
            if (HoverElement != null && (HoverElement.Bounds.Width < 50 || HoverElement.Bounds.Height < 50)) isOver = false;
            return isOver;
        }

        private void GripLayer_SelectedGripChanged(object sender, EventArgs e)
        {
            // The cursor follows the selected grip and falls back to the hover grip when nothing
            // is selected.
            if (GripLayer.SelectedGrip != null)
                SetCursorForGrip(GripLayer.SelectedGrip);
            else
                SetCursorForGrip(GripLayer.HoverGrip);
        }

        /// <summary>
        /// Bundles the pen mode, the Ctrl, Shift and Alt states, the wheel delta, the currently
        /// selected grip and the zoom field, so the canvas processor gets one snapshot of the
        /// press.
        /// </summary>
        private PenModifiers GetPenModifiers(MouseEventArgs e)
        {
            return new PenModifiers(Conversions.GetPenMode(e), ControlPressed,
                ShiftPressed, AltPressed, e.Delta)
            {
                Grip = GripLayer.SelectedGrip,
                Zoom = zoom
            };
        }

    }
}
