/*
 * Paints the diagram canvas: each paint pass sets up the canvas processor and a DiagramDrawer,
 * then draws the background, paper or border, grid and diagram, followed by overlays such as
 * highlights, headers, grips, snap guides and the selection marquee. When zoomed far out on a
 * large diagram, the static part of the diagram is baked into 256-pixel bitmap tiles held in
 * overviewTileCache. Selected elements, with their nested elements and relationships, are kept out
 * of the tiles and drawn live on top. Each full pass records what was drawn in displayedObjects,
 * which DrawHeaders later reads. intersectionsCache is handed to every drawer and read back
 * afterwards, so crossing data carries across passes and tiles.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using System.Xml.Linq;
using GarreTix.Common;
using GarreTix.Common.Collections;
using GarreTix.Common.Commands;
using GarreTix.Common.Gui;
using GarreTix.Common.Gui.Rendering;
using GarreTix.Common.Gui.Resizing;
using GarreTix.Common.Gui.Scrollable;
using GarreTix.Common.Geometry;
using GarreTix.Localization;
using GarreTix.Controls;
using GarreTix.Controls.StyledPanel;
using GarreTix.Controls.ThemedControls;
using ElleRen.Core;
using ElleRen.Core.Diagramming;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Common;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Erd;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.DiagramRendering.Grips;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Settings;
using ElleRen.Core.CommandProcessing;
using ElleRen.DiagramControl;
using ElleRen.Resources;
using ElleRen.Synchro;
using LibGit2Sharp;
using IContextEditor = GarreTix.Common.Commands.IContextEditor;
using IClipboardEditor = GarreTix.Common.Commands.IClipboardEditor;
using ApplicationRenderer = GarreTix.Common.Gui.Rendering.ApplicationRenderer;

namespace ElleRen
{
    public partial class SimDiagramControl : UserControl, ILocalizable, IGlobalScrollable, IZoomable, IClipboardEditor, IContextEditor, IDiagramEditor
    {
        private void Canvas_Paint(object sender, PaintEventArgs e)
        {
            // Ratio of the control's DPI to the surface's vertical DPI; for example, 144 over 96
            // gives 1.5.
            fontScale = (float)this.DeviceDpi / e.Graphics.DpiY;

            if (Diagram != null)
            {
                // The scale and visible diagram-space bounds are set before any drawing so the
                // processor works with this pass's view.
                canvasProcessor.ScaleZoom = ApplicationRenderer.GetScaleFactor(this);
                canvasProcessor.DisplayedBounds = DiagramRectangleFromScreen(new Rectangle(0, 0, canvas.Width, canvas.Height));
                Rectangle rect = new Rectangle(0, 0, Width, Height);
                // Skips all drawing when the control has zero width or height.
                if (Height != 0 && Width != 0)
                {
                    DrawBackground(e.Graphics, rect);
                
                    // DrawArea's origin is the scroll offset, so a world point (x, y) appears on
                    // screen at (x - DrawArea.X, y - DrawArea.Y).
                    DrawArea = new Rectangle(horizontalScroll.Value, verticalScroll.Value, Width, Height);
                    using (DiagramDrawer gfx = CreateDiagramDrawer(e))
                    {
                        gfx.DoNotDisposeCache = true;
                        // The shared intersections cache is lent to this drawer and read back
                        // after drawing, so it outlives the drawer.
                        gfx.Intersections = intersectionsCache;
                        gfx.FormatVirtualAsItalic = FormatVirtualAsItalic;
                        gfx.ShowObjectMarqueeForInvisibleObjects = ShowObjectMarqueeForInvisibleObjects;
                        // The grip layer gets this pass's drawer so grips are drawn with the same
                        // transform.
                        canvasProcessor.GripLayer.Drawer = gfx;
                        // Paper is drawn only when borders are also on; borders alone draw just
                        // the outline.
                        if (showPaper && showDiagramBorders)
                        {
                            DiagramControlDrawingUtils.DrawPaper(gfx, Diagram);
                        }
                        else if (showDiagramBorders) 
                        {
                            DiagramControlDrawingUtils.DrawDiagramBorder(gfx, Diagram);
                        }
                        if (GridSettings.VisibleGrid) DrawGrid(e);
                        List<IConcreteDiagramElement> drawnElements = null;
                        // The tile path returns its own drawn-element list; the normal path leaves
                        // it null, and the drawer's DrawnObjects are used instead.
                        if (ShouldUseOverviewTileCache())
                        {
                            drawnElements = DrawDiagramFromOverviewTiles(e, gfx);
                        }
                        else
                        {
                            gfx.Draw(Diagram, e.ClipRectangle);
                        }
                        intersectionsCache = gfx.Intersections;
                        e.Graphics.ResetClip();
                        // displayedObjects is replaced only when the clip is within 20 px of the
                        // full client size in both directions, because a partial repaint draws
                        // only a subset. An 800x600 clip on an 810x605 client updates it, while a
                        // 100x100 invalidation does not. If nothing was recorded yet, it becomes
                        // an empty list so header drawing can iterate it.
                        if (Math.Abs(e.ClipRectangle.Width - canvas.ClientSize.Width) < 20 && Math.Abs(e.ClipRectangle.Height - canvas.ClientSize.Height) < 20) displayedObjects = drawnElements ?? new List<IConcreteDiagramElement>(gfx.DrawnObjects);
                        else if (displayedObjects == null) displayedObjects = new List<IConcreteDiagramElement>();
                        DrawRelatedAreasHighlight(gfx);
                        DrawInformationIcons(gfx);
                        DrawHeaders(gfx);
                        // The watermark shows for a trial license, or when the app is not
                        // activated and commercial use is set or the usage choice has not been
                        // made.
                        if (ApplicationInfo.HasTrialLicense ||
                            (!ApplicationInfo.IsActivated && (
                                (Properties.Settings.Default.IsCommercialUse) ||
                                (!Properties.Settings.Default.IsUseSet))))
                        {
                            // Font and brush are created once and kept in fields across paints;
                            // the alpha is 50 * 1.6 = 80.
                            if (trialFont == null) trialFont = new Font(Font.Name, 28f);
                            if (trialBrush == null) trialBrush = new SolidBrush(Color.FromArgb((int)(50 * 1.6f), 0, 0, 0));

                            // Centred over the canvas area minus the scrollbars.
                            e.Graphics.DrawString("ElleRen Trial Version", trialFont, trialBrush,
                                new Rectangle(0, 0, canvas.Width - verticalScroll.Width, canvas.Height - horizontalScroll.Height),
                                new StringFormat() { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center });

                        }
                        // Size grips appear only when positions are not locked and something is
                        // selected.
                        if (!canvasProcessor.LockedPositions && !Selection.IsEmpty())
                            GripLayer.DrawSizeGrips(e, gfx);

                        // The context toolbar is hidden while an element is actively being edited.
                        if (ActiveElement == null)
                        {
                            DrawContextToolbar(e, gfx);

                        }

                        // Snap guides are only relevant when elements can move, so they are
                        // skipped when positions are locked.
                        if (!canvasProcessor.LockedPositions)
                        {
                            DiagramControlDrawingUtils.DrawSnapLines(gfx, GridSettings, Size, AutoSnapLines);
                            DrawSizeSnap(gfx);
                            DiagramControlDrawingUtils.DrawDistanceSnap(gfx, GridSettings, EvaluatedDistances, Font);

                            if (GridSettings.SnapToBorderSnapPoints) DiagramControlDrawingUtils.DrawSnapPoints(gfx, GridSettings, CanvasProcessor.HoverSnapPoint, ActiveTool is SelectionTool);
                        }

                        DrawHotAreas(gfx);
                        DrawStrokes(e, gfx);

                        DrawSmartKeyInfo(gfx);

                        DiagramControlDrawingUtils.DrawMoveLine(gfx, canvasProcessor.MoveLine, canvasProcessor.MoveToolAddSpace, Size);
                        // Kreslení sázecího obrazce
                        DrawDragBounds(gfx);
                        // The selection marquee is drawn last so it lies above every other
                        // overlay.
                        gfx.DrawSelection(canvasProcessor.SelectionAreaType, canvasProcessor.SelectionBounds, canvasProcessor.SelectionPoints);
                    }
                }
            }
            // After painting, the in-place field editor is repositioned so it follows scroll and
            // zoom changes.
            if (IsDisplayedFieldEditor()) UpdateEditBoxPosition();
        }

        /// <summary>
        /// Tiles are used only when allowed, at zoom 0.2 or below, and with at least 500 elements;
        /// a null Diagram makes the comparison false.
        /// </summary>
        private bool ShouldUseOverviewTileCache()
        {
            return allowOverviewZoom && Zoom <= 0.2f && Diagram?.ElementCount >= 500;
        }

        private List<IConcreteDiagramElement> DrawDiagramFromOverviewTiles(PaintEventArgs e, DiagramDrawer overlayDrawer)
        {
            // Called on every tile pass with the current diagram, zoom and DPI before any tile is
            // fetched.
            overviewTileCache.EnsureConfiguration(Diagram, Zoom, this.DeviceDpi);

            HashSet<IConcreteDiagramElement> dynamicElements = GetOverviewDynamicElements();
            // Elements that entered or left the dynamic set have their tiles invalidated. If the
            // selection moves from A to B, the symmetric difference is {A, B}: A must be baked
            // back into tiles, and B must be removed from them. includeDynamicElements stops the
            // old dynamic set from filtering them out.
            if (!overviewCachedDynamicElements.SetEquals(dynamicElements))
            {
                HashSet<IConcreteDiagramElement> changedElements = new HashSet<IConcreteDiagramElement>(overviewCachedDynamicElements);
                changedElements.SymmetricExceptWith(dynamicElements);
                InvalidateOverviewElements(changedElements, includeDynamicElements: true);
                // A copy is kept as the baseline for the next pass's comparison.
                overviewCachedDynamicElements = new HashSet<IConcreteDiagramElement>(dynamicElements);
            }

            HashSet<IConcreteDiagramElement> drawnObjects = new HashSet<IConcreteDiagramElement>();
            // Converts the clip to world coordinates; Right and Bottom are exclusive, so 1 is
            // subtracted. With a scroll X of 300 and a clip from 0 to 512, the world span is
            // 300..811, which covers tiles 1..3.
            int clipLeft = DrawArea.X + e.ClipRectangle.Left;
            int clipTop = DrawArea.Y + e.ClipRectangle.Top;
            int clipRight = DrawArea.X + e.ClipRectangle.Right - 1;
            int clipBottom = DrawArea.Y + e.ClipRectangle.Bottom - 1;
            int firstTileX = FloorTileIndex(clipLeft);
            int firstTileY = FloorTileIndex(clipTop);
            int lastTileX = FloorTileIndex(clipRight);
            int lastTileY = FloorTileIndex(clipBottom);

            for (int tileWorldYIndex = firstTileY; tileWorldYIndex <= lastTileY; tileWorldYIndex++)
            {
                for (int tileWorldXIndex = firstTileX; tileWorldXIndex <= lastTileX; tileWorldXIndex++)
                {
                    int tileWorldX = tileWorldXIndex * 256;
                    int tileWorldY = tileWorldYIndex * 256;
                    // GetOrCreate renders through the lambda only on a cache miss; the lambda
                    // captures this tile's origin and the current dynamic set.
                    DiagramOverviewTileCache.TileEntry tile = overviewTileCache.GetOrCreate(
                        tileWorldXIndex,
                        tileWorldYIndex,
                        () => RenderOverviewTile(tileWorldX, tileWorldY, dynamicElements));

                    // The tile is placed at its world origin minus the scroll offset, with no
                    // scaling.
                    e.Graphics.DrawImageUnscaled(tile.Bitmap, tileWorldX - DrawArea.X, tileWorldY - DrawArea.Y);
                    drawnObjects.UnionWith(tile.DrawnObjects);
                }
            }

            // The overlay drawer receives the cache as updated by any tiles rendered in this pass.
            overlayDrawer.Intersections = intersectionsCache;
            DrawOverviewDynamicOverlay(overlayDrawer, dynamicElements);
            // Dynamic elements and the hover element count as drawn whether or not they fall in
            // the clip.
            drawnObjects.UnionWith(dynamicElements);
            if (HoverElement != null) drawnObjects.Add(HoverElement);

            // The union of tile and overlay elements is returned sorted by OrderIndex.
            return drawnObjects.OrderBy(x => x.OrderIndex).ToList();
        }

        private DiagramOverviewTileCache.TileEntry RenderOverviewTile(
            int tileWorldX,
            int tileWorldY,
            HashSet<IConcreteDiagramElement> dynamicElements)
        {
            // On success, the bitmap is owned by the returned TileEntry; on failure, it is
            // disposed before the exception is rethrown.
            Bitmap bitmap = new Bitmap(256, 256);
            try
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    // Transparent so the background and grid painted beneath show through the
                    // tile.
                    graphics.Clear(Color.Transparent);
                    Rectangle tileBounds = new Rectangle(
                        0,
                        0,
                        256,
                        256);
                    PaintEventArgs tileArgs = new PaintEventArgs(graphics, tileBounds);

                    using (DiagramDrawer tileDrawer = CreateDiagramDrawer(tileArgs))
                    {
                        // Best quality is affordable because a tile is rendered once and then
                        // reused.
                        tileDrawer.RenderingQuality = RenderingQuality.BestAppearance;
                        tileDrawer.DrawArea = new Rectangle(
                            tileWorldX,
                            tileWorldY,
                            256,
                            256);
                        // Selection and hover state are cleared so no transient highlight is baked
                        // into a cached tile.
                        tileDrawer.Selection = null;
                        tileDrawer.SelectedElement = null;
                        tileDrawer.HoverElement = null;
                        tileDrawer.HoverField = null;
                        tileDrawer.HoverGrip = ItemGrip.NoneGrip;
                        tileDrawer.Intersections = intersectionsCache;
                        // Dynamic elements are left out of the tile because the overlay draws them
                        // live.
                        tileDrawer.ExcludedElements.UnionWith(dynamicElements);
                        // Records the dynamic elements whose outline, converted to tile pixels and
                        // grown by 3 px on each side, touches this tile. This is computed with the
                        // same drawer transform before drawing.
                        IConcreteDiagramElement[] rawElementsInTile = dynamicElements
                            .Where(element =>
                            {
                                if (element == null) return false;
                                Rectangle elementBounds = tileDrawer.RectangleToScreen(element.OutlineBounds);
                                elementBounds.Inflate(3, 3);
                                return tileBounds.IntersectsWith(elementBounds);
                            })
                            .ToArray();
                        tileDrawer.Draw(Diagram, tileBounds);
                        // Crossing data gathered while drawing the tile is written back for later
                        // drawers.
                        intersectionsCache = tileDrawer.Intersections;

                        return new DiagramOverviewTileCache.TileEntry(
                            bitmap,
                            tileDrawer.DrawnObjects.ToArray(),
                            rawElementsInTile);
                    }
                }
            }
            catch
            {
                bitmap.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Collects every selected element, all elements nested in it, and its relationships. For
        /// each selected field, it also adds the owner's specification element. With no Selection,
        /// the set is empty.
        /// </summary>
        private HashSet<IConcreteDiagramElement> GetOverviewDynamicElements()
        {
            HashSet<IConcreteDiagramElement> result = new HashSet<IConcreteDiagramElement>();
            if (Selection == null) return result;

            foreach (IConcreteDiagramElement selectedElement in Selection.Elements)
            {
                if (selectedElement == null) continue;
                result.Add(selectedElement);

                if (selectedElement.NestedElements != null)
                    result.UnionWith(SelectionTool.GetAllNestedElements(new[] { selectedElement }));

                if (selectedElement.Relationships != null)
                    result.UnionWith(selectedElement.Relationships);
            }

            foreach (ConcreteField selectedField in Selection.ConcreteFields)
            {
                if (selectedField?.Owner?.Specification != null)
                    result.Add(selectedField.Owner.Specification);
            }

            return result;
        }

        /// <summary>
        /// Invalidates tiles both by element and by each element's scaled screen bounds. By
        /// default, elements in the current dynamic set are ignored, since they are not baked into
        /// tiles. Null and empty inputs do nothing.
        /// </summary>
        private void InvalidateOverviewElements(
            IEnumerable<IConcreteDiagramElement> elements,
            bool includeDynamicElements = false)
        {
            if (elements == null) return;

            HashSet<IConcreteDiagramElement> impacted = new HashSet<IConcreteDiagramElement>(elements.Where(x => x != null));
            if (!includeDynamicElements)
                impacted.ExceptWith(overviewCachedDynamicElements);

            if (impacted.Count == 0) return;

            overviewTileCache.InvalidateElements(impacted);
            foreach (IConcreteDiagramElement element in impacted)
                overviewTileCache.Invalidate(GetOverviewAbsoluteBounds(element));
        }

        /// <summary>
        /// Scales the outline by scaleZoom, floors and ceils the edges, and pads them by 4 px. A
        /// Left of 10.2 at 0.1 gives floor(1.02) - 4 = -3, and a Right of 12 gives ceil(1.2) + 4 =
        /// 6. Width and height are kept at least 1.
        /// </summary>
        private Rectangle GetOverviewAbsoluteBounds(IConcreteDiagramElement element)
        {
            RectangleF bounds = element.OutlineBounds;
            int left = (int)Math.Floor(bounds.Left * scaleZoom) - 4;
            int top = (int)Math.Floor(bounds.Top * scaleZoom) - 4;
            int right = (int)Math.Ceiling(bounds.Right * scaleZoom) + 4;
            int bottom = (int)Math.Ceiling(bounds.Bottom * scaleZoom) + 4;
            return Rectangle.FromLTRB(left, top, Math.Max(left + 1, right), Math.Max(top + 1, bottom));
        }

        /// <summary>
        /// Draws the dynamic elements plus the hover element on top of the tiles. With Below,
        /// OrderBy on the bool puts non-relations first, so relations are drawn after them; with
        /// Above, relations come first. Otherwise, only OrderIndex decides the order.
        /// </summary>
        private void DrawOverviewDynamicOverlay(DiagramDrawer drawer, HashSet<IConcreteDiagramElement> dynamicElements)
        {
            HashSet<IConcreteDiagramElement> overlayElements = new HashSet<IConcreteDiagramElement>(dynamicElements);
            if (HoverElement != null) overlayElements.Add(HoverElement);
            IEnumerable<IConcreteDiagramElement> overlayOrder = overlayElements;
            if (relationsAlwaysOnTop == RelationshipRenderingOrder.Below)
                overlayOrder = overlayOrder.OrderBy(x => x is ConcreteRelation).ThenBy(x => x.OrderIndex);
            else if (relationsAlwaysOnTop == RelationshipRenderingOrder.Above)
                overlayOrder = overlayOrder.OrderByDescending(x => x is ConcreteRelation).ThenBy(x => x.OrderIndex);
            else
                overlayOrder = overlayOrder.OrderBy(x => x.OrderIndex);

            foreach (IConcreteDiagramElement element in overlayOrder)
            {
                // Elements without a layer are skipped, since drawing needs one.
                if (element?.Layer != null)
                    drawer.Draw(element.Layer, element);
            }
        }

        /// <summary>
        /// Math.Floor keeps negative coordinates in the right tile: -1 maps to tile -1, whereas
        /// integer division would give 0.
        /// </summary>
        private static int FloorTileIndex(int coordinate)
        {
            return (int)Math.Floor(coordinate / 256d);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The border is inset by one pixel so the right and bottom edges fall inside the
            // client area.
            e.Graphics.DrawRectangle(
                new Pen(ApplicationRenderer.BasicStyle.PanelBorderColor, 1),
                new Rectangle(0, 0, ClientSize.Width - 1, ClientSize.Height - 1));
        }

        /// <summary>
        /// Draws pinnable headers for displayed elements, skipping the actively edited element and
        /// any whose header is not visible in the current bounds. In tile mode, only containers are
        /// considered.
        /// </summary>
        private void DrawHeaders(DiagramDrawer drawer)
        {
            if (!showContainerHeaders) return;
            RectangleF displayedBounds = drawer.RectangleFromScreen(new Rectangle(0, 0, DrawArea.Width, DrawArea.Height));
            IEnumerable<IConcreteDiagramElement> headerElements = displayedObjects;
            if (ShouldUseOverviewTileCache()) headerElements = headerElements.Where(x => x.IsContainer);
            foreach (IConcreteDiagramElement item in headerElements)
            {
                if (ActiveElement == item) continue;
                if (!item.IsPinnableHeaderVisible(displayedBounds)) continue;

                item.DrawHeader(drawer, displayedBounds);
            }
        }

        /// <summary>
        /// With reference highlighting on, a selected ERD attribute field or a single selected ERD
        /// relation gets its related highlights. Editing a relation's start or end multiplicity or
        /// role name highlights the item at that end. The selected element's referenced areas are
        /// also drawn. Input and output highlights appear only when no reference highlight was
        /// drawn and the selected element has relationships.
        /// </summary>
        private void DrawRelatedAreasHighlight(DiagramDrawer drawer)
        {
            bool referencesDrawn = false;
            if (highlightReferences)
            {
                if (Selection.IsAnyFieldSelected)
                {
                    var field = Selection.ConcreteFields.FirstOrDefault();
                    if (field.Field is ErdEntityAttribute)
                    {
                        HighlightFieldRelationship(drawer, field);
                        referencesDrawn = true;
                    }
                }
                else if (!Selection.IsAnyFieldSelected && Selection.ElementCount == 1)
                {
                    if (Selection.Element is ConcreteErdRelation erdRelation)
                    {
                        HighlightErdRelationships(drawer, new List<ConcreteRelation>() { erdRelation });
                        referencesDrawn = true;
                    }
                }
                if (EditedField is { Name: "StartMultiplicity" or "StartRoleName" } && EditedField.Parent is ConcreteRelation er)
                {
                    HighlightElement(drawer, er.FromItem);
                }
                else if (EditedField is { Name: "EndMultiplicity" or "EndRoleName" } && EditedField.Parent is ConcreteRelation erx)
                {
                    HighlightElement(drawer, erx.ToItem);
                }

                if (Selection.Element != null)
                {
                    foreach (var highlightedArea in Selection.Element.GetReferencedAreas())
                    {
                        drawer.DrawHighlightedArea(highlightedArea.Owner, highlightedArea.Bounds);
                    }
                }
            }
            if (highlightInputsOutputs && !referencesDrawn &&
                Selection?.Element?.Relationships is { Count: > 0 })
            {
                HighlightInputOutputRelationships(drawer, Selection.Element, Selection.Element.Relationships);
            }

        }

        /// <summary>
        /// A self-loop gets the default style, a relation leaving the target is styled Input, and a
        /// relation arriving at it is styled Output. Filtered-out relations are skipped.
        /// </summary>
        private void HighlightInputOutputRelationships(DiagramDrawer drawer, IConcreteDiagramElement targetElement, IEnumerable<ConcreteRelation> concreteRelationships)
        {
            foreach (var relation in concreteRelationships)
            {
                if (relation.IsFilteredOut) continue;
                if (relation.FromItem == targetElement && relation.ToItem == targetElement)
                {
                    drawer.DrawObjectHighlight(relation, ObjectHighlightStyle.Default);
                }
                else if (relation.FromItem == targetElement)
                {
                    drawer.DrawObjectHighlight(relation, ObjectHighlightStyle.Input);
                }
                else if (relation.ToItem == targetElement)
                {
                    drawer.DrawObjectHighlight(relation, ObjectHighlightStyle.Output);
                }
            }
        }

        private void HighlightElement(DiagramDrawer drawer, IConcreteDiagramElement element)
        {
            drawer.DrawHighlightedElement(element);
        }
    }
}
