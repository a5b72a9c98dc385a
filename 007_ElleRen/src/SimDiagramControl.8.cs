/*
 * Drives pointer feedback on the diagram canvas. While the user drags or hovers, it computes
 * automatic snap lines and measured distances; when the mouse button is released, it finishes the
 * gesture; and it builds tooltips for hovered elements, fields and info icons. EvaluateSnapLines
 * fills AutoSnapLines through AddAutoSnaplines and asks for a repaint only when the number of
 * lines or distances changed. Canvas_MouseUp clears those lines again and ends the grid snap
 * session. Mouse-up work runs with canvas updates suppressed, and a finally block turns updates
 * back on and repaints even after an early return. Tooltip text is assembled field text first,
 * then the element's documentation and tagged values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Common.Drawing;
using GarreTix.Common.Gui.Scrollable;
using GarreTix.Common.Geometry;
using GarreTix.Common.Gui.Resizing;
using GarreTix.Common.Utils;
using GarreTix.Controls.ExpanderToolbar;
using GarreTix.Controls.StyledPanel;
using GarreTix.Localization;
using ElleRen.Core.Commands.Layout;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Drawing;
using ElleRen.Core.DiagramItems.Erd;
using ElleRen.Core.DiagramItems.Labels;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Guides;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramRendering.Grips;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Settings;
using ElleRen.DiagramControl;
using ElleRen.DiagramControl.ContextToolbar;
using ElleRen.Drawing;
using ElleRen.Printing;
using ElleRen.Properties;
using ElleRen.Core.Commands;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

namespace ElleRen;

using System.Windows.Forms;
using System;
using System.Linq;
using System.Drawing;

public partial class SimDiagramControl : System.Windows.Forms.UserControl, GarreTix.Localization.ILocalizable, GarreTix.Common.Gui.Scrollable.IGlobalScrollable, GarreTix.Common.Gui.Resizing.IZoomable, GarreTix.Common.Commands.IClipboardEditor, GarreTix.Common.Commands.IContextEditor, ElleRen.Core.CommandProcessing.IDiagramEditor
{
    /// <summary>
    /// Runs only while a button is held or an entity tool is active. Bare hovering with any other
    /// tool leaves the current lines untouched.
    /// </summary>
    private void EvaluateSnapLines(MouseEventArgs e)
    {
        if (e.Button == MouseButtons.None && !(ActiveTool is IEntityTool)) return;
        // Counts are taken before evaluation so the repaint below fires only when the number of
        // lines or distances changes. New positions with equal counts are not repainted here.
        var beforeCount = AutoSnapLines.Count;
        var beforeDistancesCount = EvaluatedDistances?.Count ?? 0;
        // Holding Alt turns auto snapping off. Any lines or distances present are repainted away
        // and cleared, the grid snap session restarts, and nothing is recomputed.
        if (AltPressed)
        {
            if (AutoSnapLines.Count > 0 || (EvaluatedDistances?.Count ?? 0) > 0)
            {
                InvalidateAutoSnapLines();
                ClearAutoSnapLines();
                GridSettings.ResetSnapSession();
            }
            return;
        }
        // With an active element, snapping is computed for what is being moved. Without one, only
        // a plain hover with no button evaluates a point at the pointer.
        if (CanvasProcessor.ActiveElement != null)
        {
            var evaluator = CreateSnapEvaluator();
            // True when the selected grip is the body grip, carries a label, or is one of the four
            // start/end multiplicity or role label grips. SelectedGrip is read without a null
            // check, so this branch expects a grip to be selected whenever an element is active.
            var isLabelGrip = !(GripLayer.SelectedGrip.Type != GripType.BodyGrip 
                                      && GripLayer.SelectedGrip.Label == null 
                                      && GripLayer.SelectedGrip.Type != GripType.StartMultiplicityLabelGrip 
                                      && GripLayer.SelectedGrip.Type != GripType.StartRoleLabelGrip 
                                      && GripLayer.SelectedGrip.Type != GripType.EndMultiplicityLabelGrip)
                                      || GripLayer.SelectedGrip.Type == GripType.EndRoleLabelGrip;
            // When the element itself rather than a label is moved, the selection including nested
            // elements is excluded, so the moved elements are not evaluated as snap targets.
            if (!isLabelGrip)
            {
                evaluator.ExcludeFromEvaluation =
                    new List<IConcreteDiagramElement>(Selection.GetSelectedElementsWithNested(false));
            }
            // For one selected element the grip chooses the target. The body grip snaps the name
            // label, a grip with its own label snaps that label, and the four end label grips
            // fetch the label of the matching type from the active element. Any other grip snaps
            // the element itself.
            if (Selection.ElementCount == 1)
            {
                var activeElement = CanvasProcessor.ActiveElement?.Specification;
                evaluator.SetRelativeEvaluatingLocation(activeElement, GripLayer.SelectedGrip);
                evaluator.SetActiveTool(ActiveTool);
                if (GripLayer.SelectedGrip.Type == GripType.BodyGrip)
                {
                    AddAutoSnaplines(evaluator.EvaluateNameLabel(activeElement), true);
                }
                else if (GripLayer.SelectedGrip.Label != null)
                {
                    AddAutoSnaplines(evaluator.EvaluateLabel(activeElement, GripLayer.SelectedGrip.Label), true);
                }
                else if (GripLayer.SelectedGrip.Type == GripType.StartMultiplicityLabelGrip)
                {
                    // If the active element has no label of this type, FirstOrDefault yields null
                    // and that null is passed to EvaluateLabel as is.
                    AddAutoSnaplines(
                        evaluator.EvaluateLabel(activeElement,
                            CanvasProcessor.ActiveElement?.Labels?.FirstOrDefault(x =>
                                x is StartMultiplicityLabel)), true);
                }
                else if (GripLayer.SelectedGrip.Type == GripType.StartRoleLabelGrip)
                {
                    AddAutoSnaplines(
                        evaluator.EvaluateLabel(activeElement,
                            CanvasProcessor.ActiveElement?.Labels?.FirstOrDefault(x => x is StartRoleLabel)), true);
                }
                else if (GripLayer.SelectedGrip.Type == GripType.EndMultiplicityLabelGrip)
                {
                    AddAutoSnaplines(
                        evaluator.EvaluateLabel(activeElement,
                            CanvasProcessor.ActiveElement?.Labels?.FirstOrDefault(x => x is EndMultiplicityLabel)), true);
                }
                else if (GripLayer.SelectedGrip.Type == GripType.EndRoleLabelGrip)
                {
                    AddAutoSnaplines(
                        evaluator.EvaluateLabel(activeElement,
                            CanvasProcessor.ActiveElement?.Labels?.FirstOrDefault(x => x is EndRoleLabel)), true);
                }
                else
                {
                    AddAutoSnaplines(evaluator.Evaluate(activeElement), true);
                }
            }
            else
            {
                // With several elements selected, the selection group is evaluated as one unit
                // relative to the selected grip.
                evaluator.SetRelativeEvaluatingLocation(Selection.Group, GripLayer.SelectedGrip);
                evaluator.SetActiveTool(ActiveTool);
                AddAutoSnaplines(evaluator.Evaluate(Selection.Group), true);
            }
            // Distances are measured only in this active-element branch, after the snap lines are
            // in place.
            EvaluateDistances(e);
        }
        else if (e.Button == MouseButtons.None)
        {
            var evaluator = CreateSnapEvaluator();
            var point = GetRealLocation(e.X, e.Y);
            // Hover evaluation uses a 1×1 rectangle at the pointer's canvas coordinates, converted
            // from control coordinates by GetRealLocation.
            AddAutoSnaplines(evaluator.Evaluate(new RectangleF(point.X, point.Y, 1, 1),false), true);
        }
        // EvaluatedDistances may be null, so a missing list counts as zero entries on both sides
        // of the comparison.
        if ((AutoSnapLines.Count != beforeCount) || !((EvaluatedDistances?.Count ?? 0) == beforeDistancesCount))
        {
            InvalidateAutoSnapLines();
        }
    }

    /// <summary>
    /// Lines that share orientation, type, position and both anchors are duplicates; only the one
    /// nearest the pointer is kept, and on a tie the one whose reference element is closest.
    /// Passing clear replaces the previous set even when the new list is null or empty.
    /// </summary>
    /// <summary>
    /// The automatic snap lines and the measured distances are dropped.
    /// </summary>
    private void ClearAutoSnapLines()
    {
        AutoSnapLines.Clear();
        // The distance list can be null, hence the conditional call; AutoSnapLines is cleared
        // unconditionally.
        EvaluatedDistances?.Clear();
    }

    /// <summary>
    /// The snap lines run across the canvas, so the whole canvas is repainted.
    /// </summary>
    private void InvalidateAutoSnapLines()
    {
        InvalidateCanvas();
    }

    /// <summary>
    /// Deduplication only looks within the new batch, so with clear false, lines already in
    /// AutoSnapLines are not compared against it. Example: two equal-key lines with
    /// LocalityDistance 3 and 5 keep the first; if both are 3, the lower ReferenceElementDistance
    /// wins.
    /// </summary>
    private void AddAutoSnaplines(List<SnapLine> newSnaplines, bool clear = false)
    {
        if (clear)
            AutoSnapLines.Clear();
        if (newSnaplines == null || newSnaplines.Count == 0) return;
        AutoSnapLines.AddRange(newSnaplines
            .GroupBy(x => new
                { x.Orientation, x.Type, x.Position, x.TargetAnchor, x.ReferenceAnchor })
            .Select(g => g.OrderBy(x => x.LocalityDistance).ThenBy(x => x.ReferenceElementDistance).First()));
    }

    /// <summary>
    /// Only hyperlink icons that have a context item get a tooltip, showing the model element's
    /// hyperlink text. A null icon hides the tooltip only when its Tag is "Icon", so element
    /// tooltips shown by ShowToolTip are not closed here.
    /// </summary>
    private void OnHoverIcon(DiagramInfoIcon? hoverIcon)
    {
        if (hoverIcon == null)
        {
            if (toolTip.Tag as string == "Icon")
                toolTip.Hide(canvas);
        }
        else
        {
            if (hoverIcon.Type == InfoIconType.Hyperlink && hoverIcon.ContextItem != null)
            {
                string textToShow = hoverIcon.ContextItem.ModelElement.HyperLink;
                var currentTooltip = toolTip.GetToolTip(canvas);
                // Re-showing only when the text differs keeps repeated hover events from
                // restarting the tooltip.
                if (currentTooltip != textToShow)
                {
                    toolTip.ToolTipIcon = ToolTipIcon.None;
                    toolTip.ToolTipTitle = "";
                    toolTip.Tag = "Icon";
                    var point = canvas.PointToClient(Cursor.Position);
                    // Placed 16 pixels right and below the cursor, scaled by scaleFactor. It stays
                    // for 2000 ms plus 10 ms per character, so a 40-character link stays 2400 ms.
                    toolTip.Show(textToShow, canvas, point.X + (int)(16 * scaleFactor),
                        point.Y + (int)(16 * scaleFactor),
                        2000 + textToShow.Length * 10);
                }
            }
        }
    }

    /// <summary>
    /// Null for both arguments hides the tooltip. Otherwise field text comes first, and the
    /// element's documentation and tagged values are added only when there is no field or the field
    /// is the name field.
    /// </summary>
    private void ShowToolTip(IConcreteDiagramElement element, DiagramNavigableField field)
    {
        if (element == null && field == null)
        {
            toolTip.Hide(canvas);
        }
        else
        {
            var textBuilder = new StringBuilder();
            BuildFieldTooltip(textBuilder, field);
            if (field == null || field.IsNameField())
                BuildElementTooltip(textBuilder, element);
            string textToShow = textBuilder.ToString();
            // Identical text already showing is left alone, so moving within the same item does
            // not reopen the tooltip.
            if (toolTip.GetToolTip(canvas) == textToShow) return;
            // The title is the field's name for named fields, else the parent's described name,
            // else the element's described name when there is no field. If none applies, the
            // previous title stays.
            if (field != null)
            {
                if (field.FieldObject is INamedField namedField)
                {
                    toolTip.ToolTipTitle = namedField.Name;
                }
                else if(field.Parent!=null)
                {
                    toolTip.ToolTipTitle = field.Parent.GetDescribedName();

                }
            }
            else if (element!=null)
            {
                toolTip.ToolTipTitle = element.GetDescribedName();
            }
            toolTip.ToolTipIcon = ToolTipIcon.Info;
            toolTip.InitialDelay = 2000;
            var point = canvas.PointToClient(Cursor.Position);
            toolTip.Show(textToShow, canvas, point.X + (int)(16 * scaleFactor), point.Y + (int)(16 * scaleFactor),
                2000 + textToShow.Length * 10);
        }
    }

    /// <summary>
    /// An element can be both documentable and tagged; documentation is then written before the
    /// tagged values.
    /// </summary>
    private void BuildElementTooltip(StringBuilder textBuilder, IConcreteDiagramElement element)
    {
        if (element == null) return;

        if (element is IDocumentable documentable)
        {
            BuildDocumentationText(textBuilder, documentable);
        }
        if (element is ITaggedValuableElement taggedValuableElement)
        {
            BuildTaggedValuesText(textBuilder, taggedValuableElement); 
        }
    }

    /// <summary>
    /// TaggedValues is enumerated without a null check. Each entry is written as "Name = Value" on
    /// its own line, after one line break when text already exists, which leaves a trailing line
    /// break.
    /// </summary>
    private void BuildTaggedValuesText(StringBuilder textBuilder, ITaggedValuableElement? taggedValuableElement)
    {
        if (taggedValuableElement.TaggedValues.Any())
        {
            if (textBuilder.Length > 0) textBuilder.AppendLine();
            foreach (var taggedValue in taggedValuableElement.TaggedValues)
            {
                textBuilder.Append(taggedValue.Name);
                textBuilder.Append(" = ");
                textBuilder.Append(taggedValue.Value);
                textBuilder.AppendLine();
            }
        }
    }

    /// <summary>
    /// Adds either an ERD attribute's description or an index's column list, then documentation
    /// when the field object is documentable. Because ShowToolTip calls this first on a fresh
    /// builder, the index list is not preceded by a separator.
    /// </summary>
    private void BuildFieldTooltip(StringBuilder textBuilder, DiagramNavigableField? field)
    {
        if(field==null) return;
        if (field.FieldObject is ErdEntityAttribute erdAttribute
            && !string.IsNullOrWhiteSpace(erdAttribute.Description))
        {
            // Long descriptions are shortened with Truncate(300), and the result is separated from
            // earlier text by a blank line.
            var comment = erdAttribute.Description.Truncate(300);
            if (textBuilder.Length > 0)
            {
                textBuilder.AppendLine();
                textBuilder.AppendLine();
            }
            
            textBuilder.Append(comment);
        }
        else if (field.FieldObject is ErdEntityIndex erdIndex)
        {
            // Columns are joined as, for example, "Id ASC, Date DESC". Any sort type other than
            // Ascending prints DESC.
            if (erdIndex.IndexAttributes.Count > 0)
            {
                foreach (var indexAttr in erdIndex.IndexAttributes)
                {
                    textBuilder.Append(indexAttr.Attribute.Name);
                    textBuilder.Append(indexAttr.SortType == ErdEntityIndexAttributeSortType.Ascending ? " ASC" : " DESC");
                    textBuilder.Append(", ");
                }
                // Drops the trailing ", ". The Count check above keeps this from running on an
                // empty index, where it would remove two characters that were never added.
                textBuilder.Remove(textBuilder.Length - 2, 2);
            }
        }

        if (field.FieldObject is IDocumentable documentable)
        {
            BuildDocumentationText(textBuilder, documentable);
        }
    }
    
    /// <summary>
    /// Appends nothing when there is no documentation. Otherwise it separates the text from earlier
    /// content by a blank line and shortens it with Truncate(300).
    /// </summary>
    private void BuildDocumentationText(StringBuilder textBuilder, IDocumentable? documentable)
    {
        if (ItemDocumentation.HasDocumentation(documentable))
        {
            var comment = ItemDocumentation.GetWholeDocumentationText(documentable, true);
            comment = comment.Truncate(300);
            if (textBuilder.Length > 0)
            {
                textBuilder.AppendLine();
                textBuilder.AppendLine();
            }
            textBuilder.Append(comment);
        }
    }

    /// <summary>
    /// Returns the first icon in list order whose bounds contain the location, or null if none
    /// does.
    /// </summary>
    private DiagramInfoIcon? GetInfoIconAt(Point location)
    {
        foreach (var bi in icons)
        {
            if (bi.Bounds.Contains(location)) return bi;
        }
        return null;
    }

    /// <summary>
    /// Finishes a press-move-release gesture. It hands the release to the canvas processor, picks
    /// the next tool, may open the context menu, re-routes auto paths, finishes new elements,
    /// starts renaming and resets per-gesture state.
    /// </summary>
    private void Canvas_MouseUp(object sender, MouseEventArgs e)
    {
        try
        {
            Canvas.SuppressUpdate = true;
            // Captured before the canvas processor handles the release, which is where the
            // temporary tool can end.
            bool hadDirectActionTool = TemporaryTool != null; 
            base.OnMouseUp(e);

            StopAutoScrolling();
            // A release without a recorded press is ignored, though the finally block still ends
            // the snap session and repaints.
            if(pressedMouseButtons==MouseButtons.None) return;
            pressedMouseButtons = MouseButtons.None;

            // When the context toolbar was pressed and consumes the release, nothing else in the
            // gesture runs.
            if (contextToolbar != null && contextToolbar.IsMouseDown)
                if (contextToolbar.MouseUp(e))
                    return;

            Point realLocation = GetRealLocation(e.X, e.Y);

            UpdateRulersEnd(realLocation);
            canvasProcessor.MouseUp(realLocation, e.Location, GetPenModifiers(e));
            bool activateDefaultTool = true;
            // A left release with an entity tool that created nothing runs the default action when
            // not over a top-level grip, no temporary tool was active, and no context toolbar
            // button is hovered. Over a grip or after a temporary tool, the entity tool stays
            // selected instead of switching to the default.
            if (e.Button == MouseButtons.Left)
            {
                if (ActiveTool is IEntityTool entityTool && !entityTool.CreatedNewEntity)
                {
                    bool gripOnElement = GripLayer.IsTopLevelGrip(GripLayer.HoverGrip);
                    if (!gripOnElement && !hadDirectActionTool)
                    {
                        if (ContextToolbar == null || ContextToolbar.HoverButton == null)
                        {
                            canvasProcessor.DoDefaultAction();
                        }
                    }
                    else
                    {
                        activateDefaultTool = false;
                    }
                }
            }
            if(activateDefaultTool)
                TryUseDefaultTool();

            SetScrollbars();
            InvalidateCanvas();

            // The context menu opens only for a right release within 20 pixels of the press,
            // unless suppressContextMenu or the active tool suppresses it.
            if (!suppressContextMenu && e.Button == MouseButtons.Right && MathUtils.GetPointDistance(startLocation, e.Location) < 20 &&
                !(CanvasProcessor.ActiveTool?.SuppressContextMenu ?? false)) //click must be short
            {
                Selection.EndUpdate();
                ParentForm?.Activate();
                ShowContextMenu((SelectablePanel)sender, e.Location, realLocation);
            }

            // Auto-routed paths are re-applied inside the rectangle spanned by the press and
            // release points, grown to include the selection bounds. Paths moved by the gesture
            // are therefore covered even when the drag was small.
            if (Diagram.HasAutoRoutedPaths)
            {
                var realStart = GetRealLocation((int)startLocation.X, (int)startLocation.Y);
                var modifiedRegion = DrawingUtils.GetRectangleFromTwoPoints(realStart, realLocation);
                modifiedRegion = Rectangle.Union(modifiedRegion, Selection.GetBounds());
                var command = new ApplyAutoPathsToDiagramCommand(Diagram, modifiedRegion);
                command.Execute();
            }
            CompleteElement();
            OnDrawAreaChanged(new EventArgs());
            ProcessSingleClickRenaming(e, realLocation);
            
            // Snap lines, the selected grip, the current stroke and the intersection cache are
            // reset so the next gesture starts without leftovers.
            ClearAutoSnapLines();
            UpdateGrips();
            GripLayer.SelectedGrip = null;
            CanvasProcessor.CurrentStroke = null;
            intersectionsCache = null;
        }
        finally
        {
            // Runs on every exit path, so the snap session always ends and canvas updates are
            // re-enabled.
            GridSettings.EndSnapSession();
            Canvas.SuppressUpdate = false; 
            InvalidateCanvas();
        }
    }

    /// <summary>
    /// Runs after every mouse release. A single selected ConcreteImage with no bitmap prompts for
    /// an image each time, not only right after creation.
    /// </summary>
    private void CompleteElement()
    {
        if (canvasProcessor.Selection.ElementCount == 1)
        {
            var cde = canvasProcessor.Selection.Element!;
            if (cde is ConcreteImage image)
            {
                if (image.Image == null)
                {
                    ElleRen.Core.Diagramming.Tools.Drawing.ImageTool.ChooseImageForItem(canvasProcessor,image);
                }
            }
        }
    }
    
    private void ProcessSingleClickRenaming(MouseEventArgs e, Point realLocation)
    {
        // Single-click renaming needs a left click released exactly where it was pressed, without
        // modifier keys or a top-level grip. It applies always with SingleClick renaming, or with
        // SecondClick only when the element clicked was already selected.
        if (!GripLayer.IsTopLevelGrip(GripLayer.HoverGrip) &&
            (Settings.Default.Renaming == RenamingKind.SingleClick || (Settings.Default.Renaming ==RenamingKind.SecondClick && Selection.LastSelectionIsSameAsCurrent())) && 
            e.Button == MouseButtons.Left && !ControlPressed && !ShiftPressed && !AltPressed &&
            startLocation == e.Location)
        {
            // When no field is hovered, the field under the release point is looked up on the
            // hovered element and stored as the processor's hover field before editing starts.
            if (HoverField == null && HoverElement != null)
            {
                canvasProcessor.HoverField = HoverElement.GetFieldAt(realLocation);
            }
            if (HoverField != null)
            {
                StartFieldEditing();
            }
        }
    }

    /// <summary>
    /// Switches to the default tool unless a tool is active and locked. It goes through the
    /// toolbar's default button when a toolbar exists, otherwise directly through the tool context.
    /// </summary>
    public void TryUseDefaultTool()
    {
        if (ActiveTool == null || !canvasProcessor.Context.ActiveToolLocked)
        {
            if (toolbar != null)
                toolbar.SelectDefaultButton();
            else
                canvasProcessor.Context.SelectDefaultTool();
        }
    }
}
