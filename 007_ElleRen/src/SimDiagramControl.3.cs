/*
 * Handles the diagram control's viewport, context menus, rulers and on-canvas indicator overlays.
 * Wheel zoom builds a temporary DiagramDrawer from the current view to find the diagram point
 * under the cursor. It then steps the zoom, rebuilds the scrollbars and scrolls so that point
 * stays under the cursor. Context menus first refresh the hover element and field at the click
 * point, then pick a menu from what is selected. During painting, each displayed element gets a
 * row of indicator icons above it: every indicator shares one running offset and adds its
 * rectangle to the icons list, and hover highlighting is decided against hoverIcon.
 */
using GarreTix.Common.Commands;
using GarreTix.Common.Drawing;
using GarreTix.Common.Gui.Resizing;
using GarreTix.Common.Gui.Scrollable;
using GarreTix.Controls.BetterToolbars.Menu;
using GarreTix.Controls.ThemedControls;
using GarreTix.Localization;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Diagramming.Tools.Settings;
using ElleRen.Core.Diagrams.Presentation;
using ElleRen.Core.DiagramRendering.Grips;
using ElleRen.Core.Projecting;
using ElleRen.Svg;
using GarreTix.Controls.StyledPanel;
using ElleRen.DiagramControl;
using ElleRen.Synchro.Synchronization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using ElleRen.Core.DiagramItems.Erd;
using ElleRen.Core.DiagramItems.Uml;
using IContextEditor = GarreTix.Common.Commands.IContextEditor;
using IClipboardEditor = GarreTix.Common.Commands.IClipboardEditor;

namespace ElleRen
{
    /// <summary>
    /// A SimDiagramControl is the control used to present a diagram, i.e. display items and handle
    /// interaction with the user.
    /// </summary>
    public partial class SimDiagramControl : UserControl, ILocalizable, IGlobalScrollable, IZoomable, IClipboardEditor,
                                     IContextEditor, IDiagramEditor
    {
        /// <summary>
        /// Returns a diagram-space rectangle that covers three client widths and three client
        /// heights, centred on the visible area, by converting the screen points (-W,-H) and
        /// (2W,2H). For an 800x600 client that is screen x from -800 to 1600 and y from -600 to
        /// 1200.
        /// </summary>
        private Rectangle GetCurrentReservedView()
        {
            // CreateGraphics throws ObjectDisposedException on a disposed control, so an empty
            // rectangle is returned instead.
            if (IsDisposed)
            {
                return Rectangle.Empty;
            }

            using var graphics = CreateGraphics();
            using var drawer = new DiagramDrawer(graphics, Diagram, true, renderingQuality, antiAliasing, this.DeviceDpi);

            // The temporary drawer must carry the live draw area and zoom, otherwise
            // PointFromScreen would convert against the wrong viewport.
            drawer.TextContrast = textContrast;
            drawer.TextRenderingHint = textRenderingHint;
            drawer.DrawArea = DrawArea;
            drawer.Zoom = Zoom;
            var topLeft = drawer.PointFromScreen(new Point(-ClientSize.Width, -ClientSize.Height));
            var bottomRight = drawer.PointFromScreen(new Point(ClientSize.Width * 2, ClientSize.Height * 2));
            // Rectangle.Round rounds each component of the float rectangle to the nearest integer.
            return Rectangle.Round(RectangleF.FromLTRB(topLeft.X, topLeft.Y, bottomRight.X, bottomRight.Y));
        }

        /// <summary>
        /// This method is called when the visible state is changed.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            if (Visible)
            {
                // Reassigning the current value makes the Zoom setter run again now that the
                // control is shown.
                Zoom = Zoom;
            }
        }

        /// <summary>
        /// Pushes the control's settings through ApplySettings whenever settings are saved. The
        /// cancel flag is left untouched, so the save goes ahead.
        /// </summary>
        private void Default_SettingsSaving(object sender, CancelEventArgs e)
        {
            ApplySettings();
        }

        /// <summary>
        /// Only changes to SelectionToolSetting reach the canvas processor, and settings of other
        /// types are ignored. NewValue is cast directly, so it must already hold a bool or a
        /// FieldSelectionType, or the cast throws.
        /// </summary>
        private void ToolSettingManager_SettingChanged(object sender, SettingEventArgs e)
        {
            if (e.SettingsType == typeof(SelectionToolSetting))
            {
                if (e.SettingName == SelectionToolSetting.IgnoreLabelsSettingName)
                {
                    canvasProcessor.IgnoreLabelsForSelection = (bool)e.NewValue;
                }
                else if (e.SettingName == SelectionToolSetting.SelectFieldsSettingName)
                {
                    canvasProcessor.SelectFields = (FieldSelectionType)e.NewValue;
                }
            }
        }

        /// <summary>
        /// This method is called when a new localization is applied, and should apply new texts for everything.
        /// It is also called on control initialization.
        /// </summary>
        public SpecializedLocalizer ApplyLocalization()
        {
            // With no Localizer instance, the cached texts keep their earlier values. The method
            // returns null in both cases.
            if (Localizer.Instance != null)
            {
                var localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Control");
                independentCopyText = localizer.Get("IndependentCopy", true);
                sharedModelCopyText = localizer.Get("SharedModelCopy", true);
                // The menu localizer is kept in a field rather than a local, unlike the control
                // localizer.
                menuLocalizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Menu");
                addTransitionText = menuLocalizer.Get("AddTransition", true);
            }

            return null;
        }

        /// <summary>
        /// Gets the unique localized form name.
        /// </summary>
        public string LocalizedFormName
            => "DiagramControl";

        /// <summary>
        /// Changes the zoom by one step around a screen point and keeps the diagram point under
        /// that point fixed. Rulers, bounds, listeners and painting are then brought up to date.
        /// </summary>
        internal void WheelZoom(bool zoomIn, Point location)
        {
            using (var graphics = CreateGraphics())
            using (var drawer = new DiagramDrawer(graphics, Diagram, true, renderingQuality, antiAliasing, this.DeviceDpi))
            {
                drawer.TextContrast = textContrast;
                drawer.TextRenderingHint = textRenderingHint;
                drawer.DrawArea = DrawArea;
                drawer.Zoom = Zoom;

                // Cursor position as a fraction of the canvas size, taken before the zoom changes.
                // For x=200 on an 800-wide canvas this is 0.25.
                double relativePositionX = (double)location.X / canvas.Width;
                double relativePositionY = (double)location.Y / canvas.Height;

                // Captured at the old zoom so MoveViewTo can bring this same diagram point back
                // under the cursor.
                var drawLocation = drawer.PointFromScreen(location);
                float zoom = 0;
                // Zooming in adds 0.1 below 1 and 0.2 from 1 upward, rounded to one decimal: 0.9
                // becomes 1.0 and 1.0 becomes 1.2. At 10 or above the result is fixed at 10.
                if (zoomIn)
                {
                    if (this.zoom < 10)
                    {
                        if (this.zoom < 1)
                            zoom = (float)Math.Round(this.zoom + 0.1f, 1);
                        else
                            zoom = (float)Math.Round(this.zoom + 0.2f, 1);
                    }
                    else
                        zoom = 10;
                }
                else
                {
                    // Zooming out uses <= 1 for the small step, so 1.2 goes back to 1.0 and 1.0
                    // goes to 0.9, which mirrors the zoom-in steps. At or below 0.05 it stays at
                    // 0.05.
                    if (this.zoom > 0.05f)
                    {
                        if (this.zoom <= 1)
                            zoom = (float)Math.Round(this.zoom - 0.1f, 1);
                        else
                            zoom = (float)Math.Round(this.zoom - 0.2f, 1);
                    }
                    else
                        zoom = 0.05f;
                }

                // Catches step results outside 0.05 to 10 after rounding. For example, 9.9 + 0.2
                // gives 10.1, which becomes 10, and 0.1 - 0.1 gives 0, which becomes 0.05.
                if (zoom > 10)
                    zoom = 10;
                else if (zoom < 0.05)
                    zoom = 0.05f;

                Zoom = zoom;

                // Scrollbar ranges must match the new zoom before MoveViewTo, because it clamps
                // scroll values to their Minimum and Maximum.
                SetScrollbars();

                // The diagram bounds are recomputed from the reserved view at the new zoom.
                if (CanvasProcessor != null)
                    canvasProcessor.UpdateDiagramBounds(GetCurrentReservedView());

                MoveViewTo(drawLocation, relativePositionX, relativePositionY);

                OnZoomChanged(new EventArgs());

                if (!Canvas.SuppressUpdate)
                    Refresh();
            }
        }

        /// <summary>
        /// Sets both scrollbars so that diagramLocation lands at the given fraction of the canvas.
        /// The visible width in diagram units is canvas.Width / scaleZoom. Example: an 800 canvas
        /// at scaleZoom 2 is 400 units wide; a fraction of 0.25 gives 100, and diagram X 500 gives
        /// scroll (500-100)*2 = 800.
        /// </summary>
        private void MoveViewTo(PointF diagramLocation, double relativeScreenPositionX, double relativeScreenPositionY)
        {
            double scaledDrawAreaWidth = canvas.Width / scaleZoom;
            double scaledDrawAreaHeight = canvas.Height / scaleZoom;

            int relativeX = (int)(scaledDrawAreaWidth * relativeScreenPositionX);
            int relativeY = (int)(scaledDrawAreaHeight * relativeScreenPositionY);

            // The result is clamped into the scrollbar range, so near the diagram edges the point
            // may not end up exactly under the cursor.
            verticalScroll.Value =
                Math.Min(
                    Math.Max((int)((diagramLocation.Y - relativeY) * scaleZoom), verticalScroll.Minimum),
                    verticalScroll.Maximum);
            horizontalScroll.Value =
                Math.Min(
                    Math.Max((int)((diagramLocation.X - relativeX) * scaleZoom), horizontalScroll.Minimum),
                    horizontalScroll.Maximum);
        }

        /// <summary>
        /// Shows one context menu chosen from the selection, and does nothing when context menus
        /// are disallowed. Nothing selected gives the diagram menu. A relation gives the label menu
        /// over a field, otherwise the relationship menu. A comment connector gives no menu. Any
        /// other element gives the field menu over a non-name field, otherwise the element menu.
        /// </summary>
        private void ShowContextMenu(SelectablePanel canvas, Point location, Point realLocation)
        {
            if (!allowedContextMenu)
            {
                return;
            }

            // Hover element and field are recomputed at the click point first, so the menu choices
            // below and later commands see the item under the cursor.
            canvasProcessor.HoverElement = Diagram.GetElementAt(realLocation, ActiveElement, relationsAlwaysOnTop, true);

            if (HoverElement != null)
                canvasProcessor.HoverField = HoverElement.GetFieldAt(realLocation);

            // Stores the diagram-space click point on the processor for commands run from the
            // menu.
            AssociatedProcessor.ContextPoint = realLocation;

            var screenLocation = canvas.PointToScreen(location);

            if (Selection.Element == null)
            {
                // The check marks are refreshed from the grid settings each time, because only the
                // built-in diagram menu carries those items.
                if (customDiagramContextMenu == null)
                {
                    snapToGridMenuItem.Checked = GridSettings.SnapToGrid;
                    showGridMenuItem.Checked = GridSettings.VisibleGrid;
                    diagramContextMenu.ShowMenu(canvas);
                }
                else
                {
                    customDiagramContextMenu.ShowMenu(canvas);
                }
            }
            else if (Selection.Element is ConcreteRelation)
            {
                if (HoverField != null)
                {
                    ContextMenus.LabelContextMenu.ShowMenu(canvas, location, true, MenuDirection.LeftToRight, false);
                }
                else
                {
                    ContextMenus.RelationshipContextMenu.ShowMenu(canvas, location, true, MenuDirection.LeftToRight, false);
                }
            }
            else
            {
                if (Selection.Element is ConcreteUmlCommentConnector)
                {
                    return;
                }

                // A field under the cursor that is a NameField falls through to the element menu.
                if (HoverField != null && HoverField.ConcreteField != null && HoverField.ConcreteField.Field is not NameField)
                    ContextMenus.FieldContextMenu.ShowMenu(canvas, location, true, MenuDirection.LeftToRight, false);
                else
                    ContextMenus.ElementContextMenu.ShowMenu(canvas, location, true, MenuDirection.LeftToRight, false);
            }
        }

        /// <summary>
        /// Moves both ruler markers to a diagram point, with or without the selection span. The
        /// final Update calls paint the invalidated rulers at once instead of waiting for the
        /// message queue.
        /// </summary>
        private void UpdateRulers(Point realLocation, bool showSelection)
        {
            horizontalRulerControl.ShowSelection = showSelection;
            horizontalRulerControl.Position = realLocation.X;
            UpdateHorizontalRuler();

            verticalRulerControl.ShowSelection = showSelection;
            verticalRulerControl.Position = realLocation.Y;
            UpdateVerticalRuler();
            verticalRulerControl.Update();
            horizontalRulerControl.Update();
        }

        /// <summary>
        /// Marks an element's extent on both rulers, from its left/top edge to its right/bottom
        /// edge. Float bounds are truncated to int, and a null item leaves the rulers unchanged.
        /// </summary>
        private void UpdateRulers(IConcreteDiagramElement item)
        {
            if (item == null)
                return;

            horizontalRulerControl.ShowSelection = true;
            horizontalRulerControl.Position = (int)item.Bounds.Right;
            horizontalRulerControl.StartPosition = (int)item.Bounds.X;
            UpdateHorizontalRuler();

            verticalRulerControl.ShowSelection = true;
            verticalRulerControl.Position = (int)item.Bounds.Bottom;
            verticalRulerControl.StartPosition = (int)item.Bounds.Y;
            UpdateVerticalRuler();
            verticalRulerControl.Update();
            horizontalRulerControl.Update();
        }

        /// <summary>
        /// Setting start and position to the same point begins a zero-length span. There is no
        /// Update call here, so repainting happens on the normal invalidation cycle.
        /// </summary>
        private void UpdateRulersStart(Point realLocation)
        {
            horizontalRulerControl.Position = realLocation.X;
            horizontalRulerControl.StartPosition = realLocation.X;
            UpdateHorizontalRuler();

            verticalRulerControl.Position = realLocation.Y;
            verticalRulerControl.StartPosition = realLocation.Y;
            UpdateVerticalRuler();
        }

        /// <summary>
        /// Ends a drag by hiding the selection span and leaving only the position marker.
        /// </summary>
        private void UpdateRulersEnd(Point realLocation)
        {
            horizontalRulerControl.ShowSelection = false;
            horizontalRulerControl.Position = realLocation.X;
            UpdateHorizontalRuler();

            verticalRulerControl.ShowSelection = false;
            verticalRulerControl.Position = realLocation.Y;
            UpdateVerticalRuler();
        }

        /// <summary>
        /// Ruler zoom and offset come from scaleZoom and the current scroll value, so the tick
        /// marks line up with the scrolled, zoomed canvas.
        /// </summary>
        private void UpdateVerticalRuler()
        {
            verticalRulerControl.Zoom = scaleZoom;
            verticalRulerControl.Offset = verticalScroll.Value;
            verticalRulerControl.Invalidate();
        }

        private void UpdateHorizontalRuler()
        {
            horizontalRulerControl.Zoom = scaleZoom;
            horizontalRulerControl.Offset = horizontalScroll.Value;
            horizontalRulerControl.Invalidate();
        }

        /// <summary>
        /// Converts a canvas pixel to diagram coordinates by adding the draw-area origin and
        /// dividing by scaleZoom, then truncating. For x=200, drawArea.X=800 and scaleZoom 2 the
        /// result is 500.
        /// </summary>
        public Point GetRealLocation(int x, int y)
        {
            return new Point((int)((x + drawArea.X) / scaleZoom), (int)((y + drawArea.Y) / scaleZoom));
        }

        /// <summary>
        /// The cursor is left alone while dragging, so a drag keeps the cursor it started with. A
        /// hovered snap point overrides the grip cursor with a cross.
        /// </summary>
        public void SetCursorForGrip(ItemGrip hoverGrip)
        {
            if (draggingDuringMouseMove)
                return;

            if (canvasProcessor.HoverSnapPoint != null)
            {
                Cursor = Cursors.Cross;
            }
            else
            {
                var cursor = GripLayer.GetCursorForGrip(hoverGrip);
                Cursor = cursor;
            }
        }

        /// <summary>
        /// The icons list is replaced on every call, so it only holds the indicators drawn in this
        /// pass. When the overview tile cache is in use, only hovered and selected elements get
        /// indicators.
        /// </summary>
        private void DrawInformationIcons(DiagramDrawer drawer)
        {
            icons = new List<DiagramInfoIcon>();

            var objects = displayedObjects;
            if (ShouldUseOverviewTileCache())
            {
                objects = objects.Where(x => x == HoverElement || Selection.Contains(x)).ToList();
            }

            foreach (var item in objects)
            {
                // Each indicator reads ModelElement, so elements without one are skipped entirely.
                if (item.ModelElement == null)
                    continue;

                // The offset starts at 0 for each element and each drawn indicator advances it.
                // Icons therefore line up left to right in the fixed call order below, with no
                // gaps for indicators that are not shown.
                int offset = 0;
                DrawExternalElementInfo(drawer, item, ref offset);
                DrawLockIcon(drawer, item, ref offset);
                DrawActiveFieldOrder(drawer, item, ref offset);
                DrawAnimationOrder(drawer, item, ref offset);
                DrawHyperlinkInfo(drawer, item, ref offset);
                DrawAssignedDiagramsInfo(drawer, item, ref offset);
                DrawMultipleUsageInfo(drawer, item, ref offset);
                DrawDocumentationInfo(drawer, item, ref offset);
                DrawEntityDataInfo(drawer, item, ref offset);
                DrawElementCommentsInfo(drawer, item, ref offset);
            }
        }

        /// <summary>
        /// Draws a 16-pixel-high label 30 pixels above the element, listing its 1-based
        /// active-field positions in the template. Fields at indices 0 and 2 give "1, 3". Six
        /// fields give the first five numbers followed by "...".
        /// </summary>
        private void DrawActiveFieldOrder(DiagramDrawer drawer, IConcreteDiagramElement element, ref int offset)
        {
            if (showActiveFieldIndicator && Diagram.Template != null && Diagram.Template.IsActiveFieldElement(element))
            {
                var fields = Diagram.Template.ActiveFields.Where(x => x.ElementIid == element.Iid).ToList();

                var orders = fields
                    .Take(5)
                    .Select(x => Diagram.Template.IndexOfActiveField(x) + 1)
                    .ToList();

                string zoomLabel = string.Join(", ", orders.Take(5));

                if (orders.Count < fields.Count)
                {
                    zoomLabel += "...";
                }

                // The label is at least 16 pixels wide and one pixel wider than the measured text.
                // Unlike the image indicators, it is not scaled by scaleFactor.
                int width = (int)Math.Max(drawer.Graphics.MeasureString(zoomLabel, Font).Width + 1, 16);

                var rectangle = drawer.RectangleToScreen(element.Bounds);
                var iconRect = new Rectangle(rectangle.X + offset, rectangle.Y - (0 + 30), width, 16);
                var icon = new DiagramInfoIcon(element, InfoIconType.ActiveFieldOrder, iconRect);

                icons.Add(icon);

                // A hovered label gets an opaque background; otherwise the background is drawn at
                // alpha 128.
                if (hoverIcon == icon)
                {
                    using (var backBrush = new SolidBrush(Color.DarkBlue))
                    {
                        drawer.Graphics.FillRectangle(backBrush, iconRect);
                    }
                }
                else
                {
                    using (var backBrush = new SolidBrush(Color.FromArgb(128, Color.DarkBlue)))
                    {
                        drawer.Graphics.FillRectangle(backBrush, iconRect);
                    }
                }

                using (var textBrush = new SolidBrush(Color.White))
                {
                    drawer.Graphics.DrawString(zoomLabel, Font, textBrush, iconRect, DiagramDrawer.CenterAlignmentFormat);
                }

                // Advances the shared offset by the label width plus a 4-pixel gap.
                offset += iconRect.Width + 4;
            }
        }

        /// <summary>
        /// Same scheme as the active-field label, but for the 1-based positions of this element's
        /// animations on a Slide. The text is left-aligned and drawn on an arrow-head shape rather
        /// than a rectangle.
        /// </summary>
        private void DrawAnimationOrder(DiagramDrawer drawer, IConcreteDiagramElement element, ref int offset)
        {
            if (showAnimationOrderIndicator && Diagram is Slide slide && slide.IsAnimated(element))
            {
                var animations = slide.Animations.Where(x => x.AnimatedElements.Contains(element)).ToList();

                var orders = animations
                    .Take(5)
                    .Select(x => slide.Animations.IndexOf(x) + 1)
                    .ToList();

                string zoomLabel = string.Join(", ", orders.Take(5));

                if (orders.Count < animations.Count)
                {
                    zoomLabel += "...";
                }

                // The extra width over the text (+9 instead of +1) leaves room for the arrow point
                // on the right of the label.
                int width = (int)Math.Max(drawer.Graphics.MeasureString(zoomLabel, Font).Width + 9, 16);

                var rectangle = drawer.RectangleToScreen(element.Bounds);
                var iconRect = new Rectangle(rectangle.X + offset, rectangle.Y - (0 + 30), width, 16);
                var icon = new DiagramInfoIcon(element, InfoIconType.ActiveFieldOrder, iconRect);

                icons.Add(icon);

                var arrow = ShapeLibrary.GetArrowHeadRectangleRight(iconRect, true);
                if (hoverIcon == icon)
                {
                    using (var backBrush = new SolidBrush(Color.DarkBlue))
                    {
                        drawer.Graphics.FillPolygon(backBrush, arrow);
                    }
                }
                else
                {
                    using (var backBrush = new SolidBrush(Color.FromArgb(128, Color.DarkBlue)))
                    {
                        drawer.Graphics.FillPolygon(backBrush, arrow);
                    }
                }

                using (var textBrush = new SolidBrush(Color.White))
                {
                    drawer.Graphics.DrawString(zoomLabel, Font, textBrush, iconRect, DiagramDrawer.LeftAlignmentFormat);
                }

                offset += iconRect.Width + 4;
            }
        }

        /// <summary>
        /// Indicator image size at 16 pixels times scaleFactor, truncated. At scaleFactor 1.5 this
        /// gives 24.
        /// </summary>
        private int GetIndicatorIconSize()
        {
            return (int)(16 * scaleFactor);
        }

        /// <summary>
        /// Gap between neighbouring indicators: 4 at scale 1 and 6 at scale 1.5.
        /// </summary>
        private int GetIndicatorIconOffset()
        {
            return (int)(4 * scaleFactor);
        }

        /// <summary>
        /// Distance from the element's top edge up to the icon row: 16 + 14 = 30 at scale 1,
        /// matching the 30 used by the label indicators, and 45 at scale 1.5.
        /// </summary>
        private int GetIndicatorIconOffsetFromSelection()
        {
            return GetIndicatorIconSize() + (int)(14 * scaleFactor);
        }

        private void DrawDocumentationInfo(DiagramDrawer drawer, IConcreteDiagramElement element, ref int offset)
        {
            if (showDocumentationIndicator && ItemDocumentation.HasDocumentation(element.ModelElement))
            {
                DrawIconInfo(drawer, element, ref offset, InfoIconType.Documentation, documentationIndicatorIcon);
            }
        }

        private void DrawEntityDataInfo(DiagramDrawer drawer, IConcreteDiagramElement element, ref int offset)
        {
            // Only ErdEntity model elements with at least one data row get the data indicator.
            if (showEntityDataIndicator && element.ModelElement is ErdEntity e && e.Data.Rows.Count > 0)
            {
                DrawIconInfo(drawer, element, ref offset, InfoIconType.EntityData, dataIndicatorIcon);
            }
        }

        private void DrawExternalElementInfo(DiagramDrawer drawer, IConcreteDiagramElement element, ref int offset)
        {
            if (showExternalElementIndicator && element.ModelElement.IsExternalElement())
            {
                DrawIconInfo(drawer, element, ref offset, InfoIconType.ExternalElement, externalElementIndicatorIcon);
            }
        }

        private void DrawMultipleUsageInfo(DiagramDrawer drawer, IConcreteDiagramElement element, ref int offset)
        {
            if (showMultipleUsageOfElement && element.ModelElement.HasMultipleUsage)
            {
                DrawIconInfo(drawer, element, ref offset, InfoIconType.MultipleUsageOfElement, multipleUseIndicatorIcon);
            }
        }

        private void DrawAssignedDiagramsInfo(DiagramDrawer drawer, IConcreteDiagramElement item, ref int offset)
        {
            // Shown when the model element has either associated or nested diagrams.
            if (showAssociatedDiagrams && (HasAssociatedDiagrams(item.ModelElement) || HasNestedDiagrams(item.ModelElement)))
            {
                DrawIconInfo(drawer, item, ref offset, InfoIconType.AssociatedDiagrams, assignedDiagramsIndicatorIcon);
            }
        }

        private void DrawElementCommentsInfo(DiagramDrawer drawer, IConcreteDiagramElement item, ref int offset)
        {
            // CooperationData may be null, and that is checked before the comment count is read.
            if (showElementComments && item.ModelElement.CooperationData != null && item.ModelElement.CooperationData.Comments.Count > 0)
            {
                DrawIconInfo(drawer, item, ref offset, InfoIconType.ElementComments, commentsIndicatorIcon);
            }
        }

        /// <summary>
        /// Draws one image indicator in the shared row, registers it for hover matching and
        /// advances the offset by size plus gap. Graphics interpolation and pixel-offset modes are
        /// saved and restored, so the high-quality settings do not carry over into later drawing.
        /// </summary>
        private void DrawIconInfo(DiagramDrawer drawer, IConcreteDiagramElement item, ref int offset, InfoIconType iconType, AnyImage indicatorIcon)
        {
            int size = GetIndicatorIconSize();

            var rectangle = drawer.RectangleToScreen(item.Bounds);
            var iconRect = new Rectangle(rectangle.X + offset, rectangle.Y - GetIndicatorIconOffsetFromSelection(), size, size);
            var icon = new DiagramInfoIcon(item, iconType, iconRect);

            icons.Add(icon);

            var oldMode = drawer.Graphics.InterpolationMode;
            var oldOffsetMode = drawer.Graphics.PixelOffsetMode;
            drawer.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            drawer.Graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;

            if (hoverIcon == icon)
            {
                drawer.Graphics.DrawImage(
                    indicatorIcon.GetSmallIcon(this),
                    iconRect);
            }
            else
            {
                // Non-hovered icons are drawn at 50% opacity through the underlying GDI+ Graphics.
                // This cast requires drawer.Graphics to be a GdiGraphics.
                DrawingUtils.DrawAlphaImage(
                    ((GdiGraphics)drawer.Graphics).G,
                    indicatorIcon.GetSmallIcon(this),
                    iconRect,
                    0.5f);
            }

            drawer.Graphics.InterpolationMode = oldMode;
            drawer.Graphics.PixelOffsetMode = oldOffsetMode;

            offset += size + GetIndicatorIconOffset();
        }

        private void DrawHyperlinkInfo(DiagramDrawer drawer, IConcreteDiagramElement item, ref int offset)
        {
            // An empty or null hyperlink shows no indicator.
            if (showHyperlinks && !String.IsNullOrEmpty(item.ModelElement.HyperLink))
            {
                DrawIconInfo(drawer, item, ref offset, InfoIconType.Hyperlink, hyperlinkIndicatorIcon);
            }
        }

        private void DrawLockIcon(DiagramDrawer drawer, IConcreteDiagramElement item, ref int offset)
        {
            if (showLocks && item.ModelElement.IsLocked())
            {
                DrawIconInfo(drawer, item, ref offset, InfoIconType.Lock, lockIndicatorIcon);
            }
        }

        /// <summary>
        /// Paints the stroke currently in progress, and only once it has at least two points. When
        /// the stroke has a positive preferred size, a white pen 2 pixels wider is drawn first as a
        /// halo, followed by the two selection pens at the stroke's width. The shared pens are
        /// cloned before resizing so they stay unchanged. A null or non-positive size falls back to
        /// the shared pens as they are.
        /// </summary>
        [SuppressMessage("Style", "IDE0062:Make local function 'static'")]
        private void DrawStrokes(PaintEventArgs e, DiagramDrawer drawer)
        {
            if (canvasProcessor.CurrentStroke != null)
            {
                if (canvasProcessor.CurrentStroke.Points.Count > 1)
                {
                    if (canvasProcessor.CurrentStroke.PreferredSize > 0)
                    {
                        using (var before = ((Pen)drawer.SelectionOverPen.Clone()))
                        using (var after = ((Pen)drawer.SelectionOverPen2.Clone()))
                        using (var blank = new Pen(Color.White, canvasProcessor.CurrentStroke.PreferredSize.Value + 2) { LineJoin = LineJoin.Round })
                        {
                            before.Width = canvasProcessor.CurrentStroke.PreferredSize.Value;
                            after.Width = canvasProcessor.CurrentStroke.PreferredSize.Value;

                            drawer.DrawLines(blank, canvasProcessor.CurrentStroke.Points.ToList());

                            drawer.DrawLines(before, canvasProcessor.CurrentStroke.Points.ToList());
                            drawer.DrawLines(after, canvasProcessor.CurrentStroke.Points.ToList());
                        }
                    }
                    else
                    {
                        drawer.DrawLines(drawer.SelectionOverPen, canvasProcessor.CurrentStroke.Points.ToList());
                        drawer.DrawLines(drawer.SelectionOverPen2, canvasProcessor.CurrentStroke.Points.ToList());
                    }
                }
            }
        }
    }
}
