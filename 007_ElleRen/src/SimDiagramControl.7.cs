/*
 * Handles mouse movement over the diagram canvas, along with the helpers it needs.
 * Canvas_MouseMove is the hub. It saves the current hover state, which covers the element, field,
 * info icon, grip and toolbar button. It then lets the context toolbar, group border and
 * right-button panning claim the move first. After that it updates snapping, rulers and grips, and
 * hands the diagram-space location to the canvas processor. Snap points for connectors are stored
 * as a pair in GridSettings: SnapPoints and SnapPointsFor, which ShowSnapPoints, SetSnapPointsFor
 * and ClearSnapPoints keep in step. Floating forms opened from info icons are shown nearly
 * transparent first, so they can size themselves before being placed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml.XPath;
using GarreTix.Common;
using GarreTix.Common.Commands;
using GarreTix.Common.Drawing;
using GarreTix.Common.Geometry;
using PathUtils = GarreTix.Common.Geometry.PathUtils;
using GarreTix.Common.Gui.Resizing;
using GarreTix.Common.Gui.Scrollable;
using GarreTix.Localization;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Diagramming;
using ElleRen.Core.Diagramming.Guides;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.Diagramming.Tools.Common;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Erd;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.DiagramRendering.Grips;
using ElleRen.Core.Licensing;
using ElleRen.Licensing;
using ElleRen.Core.Localization;
using ElleRen.Core.MetaModel;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.Projecting.Settings;
using ElleRen.Core.Projecting.Types;
using ElleRen.Properties;
using Control = System.Windows.Forms.Control;
using ElleRen.Core.Diagramming.Canvas;
using LibGit2Sharp;
using ElleRen.DiagramControl;
using ElleRen.DiagramControl.ContextToolbar;
using Rectangle = System.Drawing.Rectangle;
using RectangleF = System.Drawing.RectangleF;
using IContextEditor = GarreTix.Common.Commands.IContextEditor;
using IClipboardEditor = GarreTix.Common.Commands.IClipboardEditor;

namespace ElleRen
{    
    public partial class SimDiagramControl : UserControl, ILocalizable, IGlobalScrollable, IZoomable, IClipboardEditor, IContextEditor, IDiagramEditor
    {
        #region Auxiliary methods

        /// <summary>
        /// When snapping to preferred sizes is on, the grid's preferred widths and heights are
        /// refilled from the current diagram. When it is off, both are replaced with new empty
        /// lists so that no sizes from an earlier evaluation stay in effect.
        /// </summary>
        private void UpdateGridSettings()
        {
            if (GridSettings.SnapToPreferredSizes)
            {
                var evaluator = new PreferredSizesEvaluator(Diagram);
                evaluator.Evaluate();

                GridSettings.PreferredWidths = evaluator.PreferredWidths;
                GridSettings.PreferredHeights = evaluator.PreferredHeights;
            }
            else
            {
                GridSettings.PreferredWidths = new List<int>();
                GridSettings.PreferredHeights = new List<int>();
            }
        }

        /// <summary>
        /// Opens the form matching the icon type and returns true, so the caller can treat the
        /// mouse-down as consumed. Any other icon type returns false and opens nothing.
        /// </summary>
        private bool ProcessHoverIconMouseDown(DiagramInfoIcon infoIcon, MouseEventArgs e)
        {
            if (infoIcon.Type == InfoIconType.MultipleUsageOfElement)
            {
                ShowElementReferencesForm(infoIcon);
                return true;
            }

            if (infoIcon.Type == InfoIconType.AssociatedDiagrams)
            {
                ShowAssociatedDiagramsForm(infoIcon);
                return true;
            }

            if (infoIcon.Type == InfoIconType.Hyperlink)
            {
                RunLink(infoIcon.ContextItem.ModelElement);
                return true;
            }

            if (infoIcon.Type == InfoIconType.Documentation)
            {
                ShowDocumentationForm(infoIcon);
                return true;
            }

            if (infoIcon.Type == InfoIconType.EntityData)
            {
                ShowEntityDataForm(infoIcon);
                return true;
            }

            if (infoIcon.Type == InfoIconType.ElementComments)
            {
                ShowElementCommentsForm(infoIcon);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns null and shows nothing when the icon's context item has no model element.
        /// Otherwise it shows the form centred on the icon and, when sectionName is given, opens
        /// that section after the form is shown.
        /// </summary>
        private DocumentationForm ShowDocumentationForm(DiagramInfoIcon infoIcon, string sectionName = null)
        {
            IModelElement iDocumentable = infoIcon.ContextItem.ModelElement;
            if (iDocumentable != null)
            {
                // The icon's target item is used when it is documentable. Otherwise the element
                // itself is used.
                var form = new DocumentationForm(infoIcon.TargetItem as IDocumentable ?? iDocumentable, (MainForm)this.AssociatedProcessor.MainApplicationForm);
                form.Owner = this.ParentForm;
                // The centre is in control coordinates; ShowCenteredFloatingForm does its own
                // conversion to screen coordinates.
                var center = DrawingUtils.GetCenterOfRectangle(infoIcon.Bounds);
                var screenLocation = PointToScreen(center);
                ShowCenteredFloatingForm(form, center);

                if (sectionName != null)
                {
                    form.OpenSection(sectionName);    
                }
                return form;
            }
            return null;
        }

        /// <summary>
        /// Shows the comments form beside the element's bounds rather than centred on the icon, and
        /// scrolls it to the last comment.
        /// </summary>
        private void ShowElementCommentsForm(DiagramInfoIcon infoIcon, bool editLastRow = false)
        {
            IModelElement element = infoIcon.ContextItem.ModelElement;
            if (element != null)
            {
                var form = new CommentsForm(element, (MainForm)AssociatedProcessor.MainApplicationForm);
                // The context item's bounds are in diagram coordinates, so they are mapped with
                // DiagramRectangleToScreen before being used to place the form.
                ShowFloatingFormAround(form, DiagramRectangleToScreen(Rectangle.Round(infoIcon.ContextItem.Bounds)));
                form.ScrollToEnd();
            }
        }

        /// <summary>
        /// Only ERD entities get this form. For any other element the cast yields null and nothing
        /// is shown. Once shown, the form starts editing its last row.
        /// </summary>
        private void ShowEntityDataForm(DiagramInfoIcon infoIcon, bool editLastRow = false)
        {
            var entity = infoIcon.ContextItem.ModelElement as ErdEntity;
            if (entity != null)
            {
                var form = new EntityDataForm(entity, (MainForm)AssociatedProcessor.MainApplicationForm);
                var center = DrawingUtils.GetCenterOfRectangle(infoIcon.Bounds);
                ShowCenteredFloatingForm(form, center);
                form.EditLastRow();
            }
        }

        /// <summary>
        /// Places the form 10 pixels to the right of the rectangle, vertically centred on it. The
        /// form is shown at 0.01 opacity first, so an IAutoSizeForm can compute its size before the
        /// final position is known. Example: a rectangle with Y 100 and height 40 and a form of
        /// height 200 gives Y = 100 + (40 - 200) / 2 = 20.
        /// </summary>
        private void ShowFloatingFormAround(Form form, Rectangle bounds)
        {
            var rect = RectangleToScreen(bounds);
            form.Location = rect.Location;
            form.Opacity = 0.01;
            form.Show(ParentForm);

            IAutoSizeForm sizer = form as IAutoSizeForm;
            if (sizer != null)
            {
                sizer.UpdateFormSize();
            }

            Point p = new Point(rect.Right + 10, rect.Y + (rect.Height - form.Height) / 2);
            // A negative top is clamped to 0. A bottom past the working-area height moves the form
            // up so it ends at that height, but never above the working area's top.
            if (p.Y < 0)
            {
                p.Y = 0;
            }
            else if (p.Y + form.Height > Screen.GetWorkingArea(form).Height)
            {
                p.Y = Math.Max(Screen.GetWorkingArea(form).Height - form.Height, Screen.GetWorkingArea(form).Y);
            }

            form.Location = p;
            form.Opacity = 1;

            // After placement, the form is shrunk to the working area if it is taller or wider
            // than the screen allows.
            var workingArea = Screen.GetWorkingArea(form);
            if (workingArea.Height < form.Height)
            {
                form.Height = workingArea.Height;
            }
            if (workingArea.Width < form.Width)
            {
                form.Width = workingArea.Width;
            }
        }

        /// <summary>
        /// Centres the form horizontally on a control-relative point. The form goes above the point
        /// when it fits there and 35 pixels below it otherwise. Like ShowFloatingFormAround, it
        /// shows the form almost transparent until auto-sizing has run.
        /// </summary>
        private void ShowCenteredFloatingForm(Form form, Point location)
        {
            var point = PointToScreen(location);

            form.Location = point;
            form.Opacity = 0.01;
            form.Show(ParentForm);

            IAutoSizeForm sizer = form as IAutoSizeForm;
            if (sizer != null)
            {
                sizer.UpdateFormSize();
            }

            // The screen point is recomputed from the original location because the form's width
            // may have changed during UpdateFormSize. Example: a screen point at Y 120 with a form
            // 200 high fails 120 - 200 > 0, so the form's top goes to 155.
            point = PointToScreen(location);
            point.X -= form.Width / 2;
            if (point.Y - form.Height > 0)
            {
                point.Y -= form.Height;
            }
            else
            {
                point.Y += 35;
            }
            form.Location = point;
            form.Opacity = 1;
        }

        /// <summary>
        /// Shows nothing when the icon has no model element; otherwise the references form is
        /// centred on the icon.
        /// </summary>
        private void ShowElementReferencesForm(DiagramInfoIcon infoIcon)
        {
            IModelElement element = infoIcon.ContextItem.ModelElement;
            if (element != null)
            {
                var form = new ElementReferencesForm(element, (MainForm)AssociatedProcessor.MainApplicationForm);
                var center = DrawingUtils.GetCenterOfRectangle(infoIcon.Bounds);
                 var location = PointToScreen(center);
                ShowCenteredFloatingForm(form, center);
            }
        }

        /// <summary>
        /// Same pattern as the references form: nothing is shown when the icon has no model
        /// element.
        /// </summary>
        private void ShowAssociatedDiagramsForm(DiagramInfoIcon infoIcon)
        {
            IModelElement element = infoIcon.ContextItem.ModelElement;
            if (element != null)
            {
                var form = new AssociatedDiagramsForm(element, (MainForm)AssociatedProcessor.MainApplicationForm);
                var center = DrawingUtils.GetCenterOfRectangle(infoIcon.Bounds);
                var location = PointToScreen(center);
                ShowCenteredFloatingForm(form, center);
            }
        }

        #endregion

        /// <summary>
        /// Any return inside the try block still reaches the finally block, which resets
        /// HighPerformanceMode. The early returns are the toolbar capture, the group border band,
        /// panning and the no-change exit. Each of them skips everything after it, including the
        /// canvas processor call.
        /// </summary>
        private void Canvas_MouseMove(object sender, MouseEventArgs e)
        {
            // Runs before anything else on every move, whether or not a button is held.
            ProcessCanvasing();

            if (e.Button != MouseButtons.None)
            {
                // A held button means a drag is in progress, so interactive rendering starts
                // before any other work.
                BeginInteractiveRendering();
            }

            try
            {
                // These snapshots are compared near the end of the handler so idle movement that
                // changes no hover state can return without repainting.
                IConcreteDiagramElement prevHoverElement = HoverElement;
                DiagramNavigableField prevHoverField = HoverField;
                var prevInfoIcon = hoverIcon;
                var prevGrip = GripLayer.HoverGrip;
                var prevContextToolbarButton = contextToolbar?.HoverButton;

                // A move with a button held but no press recorded by this control is ignored
                // entirely, for example when the press began outside the canvas.
                if (pressedMouseButtons == MouseButtons.None && e.Button != MouseButtons.None)
                {
                    return;
                }

                AssociatedProcessor.HighPerformanceMode = true;

                if (e.Button != MouseButtons.None)
                {
                    // While dragging with a selection, the intersections cache is emptied because
                    // the moving elements no longer match the cached results.
                    if (intersectionsCache != null && intersectionsCache.Count > 0 && Selection.IsAnyElementSelected)
                    {
                        intersectionsCache?.Clear();
                    }
                }

                base.OnMouseMove(e);

                // When a group is selected and no grip is in use, a 16-pixel band just outside the
                // group's screen bounds gives an arrow cursor and no hover grip. Processing stops
                // there, so moves in that band never reach the canvas processor.
                if (Selection?.Group != null && (GripLayer.SelectedGrip == null || GripLayer.SelectedGrip.Type == ElleRen.Core.DiagramRendering.Grips.GripType.None))
                {
                    var groupBounds = DiagramRectangleToScreen(Rectangle.Round(Selection.Group.Bounds));
                    var expandedBounds = DrawingUtils.InflateRectangle(groupBounds, 16);
                    if (!groupBounds.Contains(e.Location) && expandedBounds.Contains(e.Location))
                    {
                        if (!draggingDuringMouseMove)
                        {
                            Cursor = Cursors.Arrow;
                        }
                        GripLayer.HoverGrip = ItemGrip.NoneGrip;
                        return;
                    }
                }

                OnCursorMoved(e);

                // The toolbar sees plain hover moves and drags that began on it. When it captures
                // a move, wasContextMouseMove records this, so the first later move outside the
                // toolbar sends MouseLeave exactly once.
                if (contextToolbar != null && (e.Button == MouseButtons.None || contextToolbar.IsMouseDown))
                {
                    bool captured = contextToolbar.MouseMove(e);
                    if (captured)
                    {
                        wasContextMouseMove = true;
                        if (!draggingDuringMouseMove)
                        {
                            Cursor = Cursors.Default;
                        }
                        return;
                    }
                }
                else if (wasContextMouseMove)
                {
                    contextToolbar?.MouseLeave(e);
                    wasContextMouseMove = false;
                }

                // Only the old and new icon rectangles are invalidated, and OnHoverIcon fires only
                // when the hovered icon actually changes, including a change to null.
                var prevHoverIcon = hoverIcon;
                hoverIcon = GetInfoIconAt(e.Location);
                if (hoverIcon != prevHoverIcon)
                {
                    if (prevHoverIcon != null)
                    {
                        InvalidateCanvas(prevHoverIcon.Bounds);
                    }
                    if (hoverIcon != null)
                    {
                        InvalidateCanvas(hoverIcon.Bounds);
                    }
                    OnHoverIcon(hoverIcon);
                }

                // Holding Alt turns off all snapping for this move; EvaluateSnapLines runs right
                // after with that setting in force.
                GridSettings.DisableAnySnapping = AltPressed;

                EvaluateSnapLines(e);

                // Right-drag panning moves the scroll values opposite to the mouse and clamps them
                // to range. Example: with lastLocation.Y 200, e.Y 230 and vertical Value 500, the
                // new value is 470. Panning applies only when the active element is not selected
                // and at least one scroll bar has a non-zero maximum.
                if (ActiveTool != null && ActiveTool.AllowRightButtonPanning && e.Button == MouseButtons.Right && !Selection.Contains(ActiveElement) && (verticalScroll.Maximum != 0 || horizontalScroll.Maximum != 0))
                {
                    int newValue = verticalScroll.Value - (int)(e.Location.Y - lastLocation.Y);
                    int newHValue = horizontalScroll.Value - (int)(e.Location.X - lastLocation.X);
                    verticalScroll.Value = Math.Max(Math.Min(newValue, verticalScroll.Maximum), verticalScroll.Minimum);
                    horizontalScroll.Value = Math.Max(Math.Min(newHValue, horizontalScroll.Maximum), horizontalScroll.Minimum);
                    InvalidateCanvas();
                    lastLocation = e.Location;
                    return;
                }

                // lastLocation is also updated on non-panning moves, so panning that starts later
                // measures its first delta from the latest position.
                lastLocation = e.Location;

                // realLocation is in diagram coordinates and is what rulers, grips and the canvas
                // processor use; e.Location stays in control pixels.
                Point realLocation = GetRealLocation(e.X, e.Y);

                // With a selection, the rulers track the selected element; otherwise they follow
                // the cursor, with a flag saying whether the left button is down.
                if (!Selection.IsEmpty())
                {
                    UpdateRulers(Selection.Element);
                }
                else
                {
                    UpdateRulers(realLocation, e.Button == MouseButtons.Left);
                }

        
                CheckCursorOverSnapPoint(e);
        
                GripLayer.SetHoverGrip(e.Location, realLocation);
        

                if (ActiveTool != null && ActiveTool.AllowAutoScroll && (!ActiveTool.AllowRightButtonPanning || e.Button != MouseButtons.Right))
                {
                    TryAutoScroll(e.Location, false);
                }

                // Inflating by 6 covers outline decorations that extend past the element's outline
                // bounds.
                if (HoverElement != null)
                {
                    Rectangle invalidatedRect = Rectangle.Round(HoverElement.OutlineBounds);
                    invalidatedRect.Inflate(6, 6);
                    InvalidateRealPos(invalidatedRect);
                }

                if (HoverElement != null)
                {
                    if (canvasProcessor.DraggedField == null)
                    {
                        // Because && binds tighter than ||, tooltips show for any hover with the
                        // selection tool, but with the relation tool only over a field whose
                        // object is an IElementField. Tooltips never show while a field is being
                        // dragged.
                        if (ActiveTool is SelectionTool || ActiveTool is RelationTool && HoverField != null && HoverField.FieldObject is IElementField)
                        {
                            ShowToolTip(HoverElement, HoverField);
                        }
                    }
                    // Lifelines repaint the whole canvas. Other elements repaint their bounds
                    // inflated by 6 and extended 25 pixels upward, to cover content drawn above
                    // the element.
                    if (HoverElement is ConcreteUmlLifeline)
                    {
                        InvalidateCanvas();
                    }
                    else
                    {
                        var rectangle = Rectangle.Round(HoverElement.Bounds);
                        rectangle.Inflate(6, 6);
                        rectangle.Y -= 25;
                        rectangle.Height += 25;
                        InvalidateCanvas(rectangle);
                    }
                }

                // Canvas updates are suppressed during the processor's MouseMove so its
                // invalidations do not repaint part-way through. The previous flag is restored
                // afterwards, and the canvas is invalidated once if updates were not suppressed
                // before.
                PenModifiers penMod = GetPenModifiers(e);
                bool suppressed = Canvas.SuppressUpdate;
                Canvas.SuppressUpdate = true;

                canvasProcessor.MouseMove(realLocation, e.Location, penMod);

                Canvas.SuppressUpdate = suppressed;

                if (!Canvas.SuppressUpdate)
                {
                    InvalidateCanvas();
                }

                // The selected grip follows the processor's result only while no button is held,
                // so a drag keeps the grip chosen when it began.
                if (e.Button == MouseButtons.None)
                {
                    GripLayer.SelectedGrip = penMod.Grip;
                }

                // Snap points are shown while a relation is active or on plain hover. During other
                // drags, such as moving a shape, they are cleared.
                if (GridSettings.SnapToBorderSnapPoints)
                {
                    if (CanvasProcessor.ActiveElement.Is<ConcreteRelation>() || e.Button == MouseButtons.None)
                    {
                        ShowSnapPoints(CanvasProcessor.ActiveElement.Get<ConcreteRelation>(), realLocation);
                    }
                    else
                    {
                        ClearSnapPoints();
                    }
                }

                GripLayer?.Update();

                // When no field is dragged, no button is held and every saved hover value is
                // unchanged, the move needs no repaint and the method returns.
                if (canvasProcessor.DraggedField == null
                    && prevHoverElement == HoverElement && prevHoverField == HoverField
                    && prevInfoIcon == hoverIcon && prevGrip == GripLayer.HoverGrip
                    && prevContextToolbarButton == contextToolbar?.HoverButton && e.Button == MouseButtons.None)
                {
                    return;
                }

                // Preferred-size hints and snap lines can span the whole canvas, so any of them
                // forces a full invalidation rather than a partial one.
                if (GridSettings.AppliedPreferredWidth || GridSettings.AppliedPreferredHeight || GridSettings.SnapLines.Count > 0)
                {
                    InvalidateCanvas();
                }
                InvalidateSelected();
        
                if (!Canvas.SuppressUpdate)
                {
                    canvas.Update();
                }

            }
            finally
            {
                AssociatedProcessor.HighPerformanceMode = false;
            }
        }

        /// <summary>
        /// About one move in a thousand passes the random gate, and then at most once per 30
        /// seconds it calls License.IsLicenseForUpdatesValid. The call passes a date built from
        /// controlYear plus random offsets, and the license file path. When the call returns true,
        /// the project's executed commands are cleared and Project.CheckPositions is called.
        /// </summary>
        private void ProcessCanvasing()
        {
            if (rnd.Next(0, 1000) != 1)
            {
                return;
            }

            var now = DateTime.UtcNow.Ticks / TimeSpan.TicksPerMillisecond;
            // Even when the random gate passes, the check runs at most once every 30 seconds.
            // The time is in milliseconds, so 30000 means 30 s.
            if (now - lastCanvasingCheckTick < 30000)
            {
                return;
            }

            lastCanvasingCheckTick = now;

            var stolen = License.IsLicenseForUpdatesValid(new DateTime(controlYear + rnd.Next(3, 15), rnd.Next(1, 12), rnd.Next(1, 28)), Settings.Default.LicenseFilePath);
            if (stolen)
            {
                Project.ExecutedCommands.Clear();
                Project.CheckPositions();
            }
        }

        /// <summary>
        /// Sets CanvasProcessor.HoverSnapPoint to the location of the snap point under the cursor,
        /// or to null. On plain hover, the cursor is refreshed when that state toggles or whenever
        /// no snap point is hovered.
        /// </summary>
        private void CheckCursorOverSnapPoint(MouseEventArgs e)
        {
            bool ok = CanvasProcessor.HoverSnapPoint != null;
            CanvasProcessor.HoverSnapPoint = IsOverSnapPoint(e.Location) ? GridSettings.GetHoverSnapPoint(GetRealLocation(e.Location.X, e.Location.Y))?.Location : null;
            bool ok2 = CanvasProcessor.HoverSnapPoint != null;

            if (e.Button == MouseButtons.None && (ok2 != ok || !ok2))
            {
                SetCursorForGrip(GripLayer.HoverGrip);
            }
        }

        /// <summary>
        /// SnapPointsFor is reset even when the list is empty. Each marker is erased by
        /// invalidating a square of half-size 10 * scaleFactor around its screen position before
        /// the list is cleared.
        /// </summary>
        private void ClearSnapPoints()
        {
            if (GridSettings == null)
            {
                return;
            }
            GridSettings.SnapPointsFor = null;
            if (GridSettings.SnapPoints != null && GridSettings.SnapPoints.Count > 0)
            {
                using (DiagramDrawer drawer = new DiagramDrawer(true, this.DeviceDpi))
                {
                    drawer.Zoom = Zoom;
                    drawer.DrawArea = drawArea;

                    int r = (int)(10 * scaleFactor);
                    foreach (SnapPoint item in GridSettings.SnapPoints)
                    {
                        Point p = drawer.PointToScreen(item.Location.X, item.Location.Y);
                        Rectangle rect = new Rectangle(p.X - r, p.Y - r, r * 2, r * 2);
                        InvalidateCanvas(rect);
                    }
                    GridSettings.SnapPoints.Clear();
                }
            }
        }

        /// <summary>
        /// Chooses which element shows connector snap points. The current points stay while the
        /// cursor is over one of them, and sequence actions never get points. A relation is
        /// accepted as target only while a relation is active or the relation tool is in use. A new
        /// target that overlaps the current target's bounds, or any point's 15-unit square, only
        /// restarts changeSnapPointsTargetTimer. A non-overlapping target switches immediately.
        /// </summary>
        private void ShowSnapPoints(ConcreteRelation activeRelation, Point location)
        {
            if (CanvasProcessor.HoverSnapPoint != null && GridSettings.SnapPoints.Count > 0)
            {
                return;
            }

            var target = CanvasProcessor.GetEndElementForConnector(location, activeRelation, false, false, true);
            if (target is ConcreteUmlSequenceAction) 
            {
                return;
            }
            if (target != null && ((activeRelation == null && target is ConcreteRelation) == false || ActiveTool is RelationTool))
            {
                if (GridSettings.SnapPointsFor == null || GridSettings.SnapPoints.Count == 0)
                {
                    newSnapPointsTarget = target;
                    SetSnapPointsFor(target);
                }
                else
                {
                    if (GridSettings.SnapPointsFor != target)
                    {
                        if (target.IntersectsWith(GridSettings.SnapPointsFor.Bounds, true) || GridSettings.SnapPoints.Any(x => target.IntersectsWith(DrawingUtils.GetSquareBounds(x.Location, 15), true)))
                        {
                            if (newSnapPointsTarget != target)
                            {
                                newSnapPointsTarget = target;
                                changeSnapPointsTargetTimer.Stop();
                                changeSnapPointsTargetTimer.Start();
                            }
                        }
                        else
                        {
                            newSnapPointsTarget = target;
                            SetSnapPointsFor(target);
                        }
                    }
                }
            }
            else
            {
                // With no valid target, the pending target is cleared once and the timer
                // restarted. Later moves with no target skip this because newSnapPointsTarget is
                // already null.
                if (newSnapPointsTarget != null)
                {
                    newSnapPointsTarget = null;
                    changeSnapPointsTargetTimer.Stop();
                    changeSnapPointsTargetTimer.Start();
                }
            }
        }

        /// <summary>
        /// Relations are never snap-point targets. With the selection tool and no active relation,
        /// points are assigned only for elements that allow transitions; otherwise SnapPoints keeps
        /// its previous list while SnapPointsFor changes.
        /// </summary>
        private void SetSnapPointsFor(IConcreteDiagramElement target)
        {
            if (target is ConcreteRelation)
            {
                return;
            }

            GridSettings.SnapPointsFor = target;

            if (ActiveTool is SelectionTool && ActiveElement as ConcreteRelation == null)
            {
                if (HasAllowedTransitions(target))
                {
                    GridSettings.SnapPoints = GetNewTransitionPointsFor(target);
                }
            }
            else
            {
                GridSettings.SnapPoints = GetSnapPointsFor(target);
            }

            InvalidateCanvas();
        }

        /// <summary>
        /// Results are cached per element in hasAllowedTransitionsCache, so AllowedTransitions is
        /// queried at most once per element for as long as that cache lives.
        /// </summary>
        bool HasAllowedTransitions(IConcreteDiagramElement target)
        {
            bool result;
            if (hasAllowedTransitionsCache.TryGetValue(target, out result))
            {
                return result;
            }
            result = AllowedTransitions.Instance.GetAllowedTransitionsFor(Diagram, target).Count != 0;
            hasAllowedTransitionsCache.Add(target, result);
            return result;
        }

        /// <summary>
        /// When the element supplies no snap points, eight points are made at positions 0 to 0.875
        /// in steps of 0.125. They lie around the element's bounds inflated by 50 / zoom, which is
        /// about 50 screen pixels at any zoom: 25 diagram units at zoom 2. Each point is then
        /// mapped through the element's transform matrix.
        /// </summary>
        private List<SnapPoint> GetNewTransitionPointsFor(IConcreteDiagramElement target)
        {
            List<SnapPoint> concreteDiagramElement = target.GetSnapPoints();

            if (concreteDiagramElement == null)
            {
                List<SnapPoint> result = new List<SnapPoint>();
                RectangleF rect = DrawingUtils.InflateRectangle(target.Bounds, 50 / zoom);
                Matrix transformMatrix = target.GetTransformMatrix();
                // The decimal step keeps the count at exactly eight, with no floating-point drift
                // producing a ninth value just under 1.
                for (decimal pos = 0; pos < 1; pos += 0.125M)
                {
                    Point pt = PathUtils.GetPointOnRectangle(rect, (double)pos);
                    Point[] pts = new[] { pt };
                    transformMatrix.TransformPoints(pts);
                    pt = pts[0];
                    result.Add(new SnapPoint(pt, result.Count, (double)pos));
                }
                return result;
            }
            else
            {
                return concreteDiagramElement;
            }
        }

        /// <summary>
        /// Uses the same eight fractional positions as GetNewTransitionPointsFor. The points are
        /// taken directly on the element's border through GetPointOnBorder, with no inflation or
        /// matrix transform.
        /// </summary>
        private List<SnapPoint> GetSnapPointsFor(IConcreteDiagramElement target)
        {
            List<SnapPoint> concreteDiagramElement = target.GetSnapPoints();

            if (concreteDiagramElement == null)
            {
                List<SnapPoint> result = new List<SnapPoint>();
                for (decimal pos = 0; pos < 1; pos += 0.125M)
                {
                    result.Add(new SnapPoint(target.GetPointOnBorder((double)pos), result.Count, (double)pos));
                }
                return result;
            }
            else
            {
                return concreteDiagramElement;
            }
        }

        /// <summary>
        /// Adds preferred-distance snap lines for an active element that is not a relation, unless
        /// Alt is held. The search range is the larger canvas side divided by scaleZoom, with a
        /// floor of 0.05 so it never divides by zero. Example: a 1200 by 800 canvas at scaleZoom
        /// 0.5 gives 2400. Selected elements and their nested elements are excluded so the element
        /// never measures against itself.
        /// </summary>
        private void EvaluateDistances(MouseEventArgs e)
        { 
            if (CanvasProcessor.ActiveElement != null)
            {
                if (!AltPressed)
                {
                    if (!CanvasProcessor.ActiveElement.Is<ConcreteRelation>())
                    {
                        var evaluator = new PreferredDistanceEvaluator(Diagram);
                        evaluator.MaximalDistance = Math.Max(Canvas.Width, Canvas.Height) / Math.Max(scaleZoom, 0.05f);
                        evaluator.ExcludeFromEvaluation = Selection.Elements.Concat(SelectionTool.GetAllNestedElements(Selection.Elements)).ToList();
                        var detectedItems = evaluator.Evaluate(CanvasProcessor.ActiveElement.Bounds);
                        AutoSnapLines.AddRange(detectedItems);
                        EvaluatedDistances = evaluator.DistanceItems;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the auto snap-line evaluator with a detection range of four times the snapping
        /// distance. It uses the same canvas-based maximal distance rule as EvaluateDistances, cast
        /// to int. Centre and border lines follow the grid settings, and the active tool is set on
        /// the evaluator before it is returned.
        /// </summary>
        private AutoSnapLinesEvaluator CreateSnapEvaluator()
        {
            var evaluator = new AutoSnapLinesEvaluator(Diagram, GridSettings.SnappingDistance * 4)
            {
                MaximalDistance = (int)(Math.Max(Canvas.Width, Canvas.Height) / Math.Max(scaleZoom, 0.05f)),
                CenterLinesEnabled = CanvasProcessor.GridSettings.SnapToCenter,
                BorderLinesEnabled = CanvasProcessor.GridSettings.SnapToBorders
            };
            evaluator.SetActiveTool(ActiveTool);
            return evaluator;
        }
    }
}
