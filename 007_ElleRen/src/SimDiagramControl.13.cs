/*
 * Handles the diagram control's keyboard input, smart-key locations, scroll values, clipboard
 * pasting, search highlighting and switching between the pan and selection tools. Smart locations
 * flow through one shared list, smartLocations: the two Show methods fill it from a
 * SmartLocationSearcher, DrawSmartKeyInfo paints it, and ProcessSmartLocationKeys consumes it on a
 * matching key, executes the resulting command through the project, then clears it. Whenever a
 * search finds locations, the context toolbar reference is dropped. Key-down and key-up handlers
 * work as pairs: Shift shows and hides all toolbar shortcut keys, and Space switches to the pan
 * tool and then back to the selection tool.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.Layout;
using ElleRen.Core.Commands.ProjectTreeChanging;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Drawing;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.Diagramming.Tools.Uml;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.Searching;

using GarreTix.Common.Commands;
using GarreTix.Common.Drawing;
using GarreTix.Common.Geometry;

using ElleRen.Actions;
using ElleRen.DiagramControl;
using ElleRen.DiagramControl.SmartKeys;
using ElleRen.DiagramControl.Tools;
using ElleRen.Dialogs.Diagrams;
using ElleRen.Forms;
using ElleRen.Core.DiagramItems.UmlObjects;
using LengthUnit = GarreTix.Common.Geometry.LengthUnit;

namespace ElleRen
{
    /// <summary>
    /// This is a custom UserControl that implements a diagrammatic editing surface
    /// </summary>    
    public partial class SimDiagramControl : UserControl, GarreTix.Localization.ILocalizable,
        GarreTix.Common.Gui.Scrollable.IGlobalScrollable, 
        GarreTix.Common.Gui.Resizing.IZoomable, GarreTix.Common.Commands.IClipboardEditor, GarreTix.Common.Commands.IContextEditor,
        IDiagramEditor
    {
        /// <summary>
        /// Passes each location's Draw call false as its second argument when the location is a
        /// relation whose reversed twin is also present, and true otherwise. For example, with
        /// relation locations A to B and B to A, both get false, while a lone C to D gets true.
        /// Non-relation locations always get true.
        /// </summary>
        private void DrawSmartKeyInfo(DiagramDrawer drawer)
        {
            if (smartLocations.Count > 0)
            {
                // The reversed-pair test compares every relation location with every other one.
                // The result is collected into a hash set so the Contains check in the draw loop
                // doesn't re-run that query.
                var relationLocations = smartLocations.OfType<RelationSmartLocation>();

                //Potential inverse ones are the ones with both ends inverted
                var potentialInverseOnes = relationLocations.Where(x => relationLocations.Any(y => y.EndPoint == x.StartPoint && y.StartPoint == x.EndPoint)).ToHashSet();

                foreach (SmartLocation location in smartLocations)
                {
                    location.Draw(drawer, !potentialInverseOnes.Contains(location));
                }
            }
        }
        /// <summary>
        /// OnKeyDown runs first so the control's own KeyDown subscribers see every key. Smart
        /// locations then get the key, but the switch below still runs afterwards. A Delete that
        /// matched a smart location is therefore also handled as a delete.
        /// </summary>
        private void Canvas_KeyDown(object? sender, KeyEventArgs e)
        {
            OnKeyDown(e);

            if (smartLocations != null && smartLocations.Count > 0)
            {
                ProcessSmartLocationKeys(e);
            }

            switch (e.KeyCode)
            {
                // The flag set here is reset in Canvas_KeyUp when Shift is released.
                case Keys.ShiftKey:
                    if (contextToolbar != null)
                    {
                        contextToolbar.ShowAllShortcutKeys = true;
                        InvalidateContextToolbar();
                    }
                    break;

                // Holding Space gives a temporary pan tool; Canvas_KeyUp selects the selection
                // tool when Space is released.
                case Keys.Space:
                    SelectPanTool();
                    break;

                case Keys.Delete:
                    // Nothing is deleted when allowDelete is false. Control is tested before Alt,
                    // so Ctrl+Alt+Delete runs SmartDeleteWithRelations.
                    if (allowDelete)
                    {
                        if (e.Control)
                            AssociatedProcessor.Execute(CommandCatalog.SmartDeleteWithRelations);
                        else if (e.Alt)
                            AssociatedProcessor.Execute(CommandCatalog.DeleteWithoutNestedElements);
                        else
                            AssociatedProcessor.Execute(CommandCatalog.SmartDelete);
                    }
                    break;

                case Keys.F2:
                    // Edits the first selected field directly unless it is a NameField. In that
                    // case, or when no field is selected, editing starts on the selected element
                    // instead.
                    if (Selection.IsAnyFieldSelected && Selection.ConcreteFields.FirstOrDefault()?.Field is not NameField)
                    {
                        EditSelectedField();
                    }
                    else
                        SelectAndEdit(Selection.Element);
                    break;
                case Keys.Divide:
                    // Resets zoom to 1. The main form is then told about the field zoom, read
                    // after the Zoom setter has run, and the canvas is repainted.
                    Zoom = 1;
                    AssociatedProcessor.MainApplicationForm.Zoom(zoom);
                    InvalidateCanvas();
                    break;
                case Keys.Add:
                    // With Control held, the key resizes the selection by 10 instead of zooming.
                    if (e.Control)
                    {
                        AssociatedProcessor.Execute(CommandCatalog.IncreaseSize,
                        new CommandArgument(10));
                    }
                    else
                    {
                        // The zoom steps are not symmetric. Plus adds 0.2 and minus removes 0.1,
                        // so starting from 1.0 one press of each gives 1.2 then 1.1, before any
                        // limits the setter may apply.
                        Zoom += 0.2f;
                        AssociatedProcessor.MainApplicationForm.Zoom(zoom);
                        InvalidateCanvas();
                    }
                    break;
                case Keys.Subtract:
                    if (e.Control)
                    {
                        // Control plus Subtract runs DecreaseSize with an argument of -10,
                        // mirroring the +10 used by IncreaseSize.
                        AssociatedProcessor.Execute(CommandCatalog.DecreaseSize,
                        new CommandArgument(-10));
                    }
                    else
                    {
                        Zoom -= 0.1f;
                        AssociatedProcessor.MainApplicationForm.Zoom(zoom);
                        InvalidateCanvas();
                    }
                    break;
            }
        }
        /// <summary>
        /// Reached from F2 only after IsAnyFieldSelected was true, so the first field is expected
        /// to be present. Setting it as the canvas processor's hover field is what tells
        /// StartFieldEditing which field to open.
        /// </summary>
        private void EditSelectedField()
        {
            ConcreteField? field = Selection.ConcreteFields.FirstOrDefault();
            DiagramNavigableField? dnf = field.Owner.GetField(field.Field);
            canvasProcessor.HoverField = dnf;
            StartFieldEditing();
        }
        /// <summary>
        /// Matches on KeyData, which includes modifier bits. A Space released while a modifier is
        /// still held doesn't hit the Space case, so the pan tool would stay selected.
        /// </summary>
        private void Canvas_KeyUp(object? sender, KeyEventArgs e)
        {
            OnKeyUp(e);

            switch (e.KeyData)
            {
                case Keys.ShiftKey:
                    if (contextToolbar != null)
                    {
                        contextToolbar.ShowAllShortcutKeys = false;
                        InvalidateContextToolbar();
                    }
                    break;
                case Keys.Space:
                    SelectSelectionTool();
                    break;
            }
        }
        /// <summary>
        /// Repaints only the toolbar's outline bounds with a margin of 8 around them, rather than
        /// the whole canvas.
        /// </summary>
        public void InvalidateContextToolbar()
        {
            if (contextToolbar != null)
                InvalidateCanvas(contextToolbar.OutlineBounds.InflateRectangle(8));
        }
        /// <summary>
        /// Both scroll handlers only forward to the matching Update method.
        /// </summary>
        private void VerticalScroll_ValueChanged(object? sender, EventArgs e)
        {
            UpdateByVerticalScroll();
        }
        private void HorizontalScroll_ValueChanged(object? sender, EventArgs e)
        {
            UpdateByHorizontalScroll();
        }

        private void StereotypeMenuItem_Click(object? sender, EventArgs e)
        {
            AssociatedProcessor.Execute(CommandCatalog.SetStereotypePresentationStyle);
        }
        private void StereotypeIconMenuItem_Click(object? sender, EventArgs e)
        {
            AssociatedProcessor.Execute(CommandCatalog.SetStereotypeIconPresentationStyle);
        }
        /// <summary>
        /// Diagram smart keys are refused while a field editor is displayed.
        /// </summary>
        internal bool AreAllowedDiagramSmartKeys()
        {
            if (IsDisplayedFieldEditor())
            {
                return false;
            }
            else
                return true;
        }
        /// <summary>
        /// Searches around the selected element among the selectable elements intersecting the
        /// zoomed draw area, within drawArea as the working area. The result replaces the shared
        /// list, and the context toolbar is cleared only when something was found.
        /// </summary>
        internal void ShowSmartKeysForSelection()
        {
            SmartLocationSearcher smartLocationSearcher = new SmartLocationSearcher();
            smartLocationSearcher.EmphasizedObject = Selection.Element;
            smartLocationSearcher.DisplayedObjects = Diagram!.GetAllIntersectingSelectableElements(ZoomedDrawArea, true);
            smartLocationSearcher.WorkingArea = drawArea;
            smartLocations = smartLocationSearcher.SearchForSelection();
            if (smartLocations.Count > 0)
            {
                contextToolbar = null;
            }
            InvalidateCanvas();
        }

        /// <summary>
        /// Finds locations where a new element of the given type could be placed. The search needs
        /// a real instance, so it creates a throwaway element through Activator with non-public
        /// constructors allowed. That instance is never added to the diagram.
        /// </summary>
        internal void ShowSmartNewLocations(Type concreteElementType, Type? modelElementType, SizeF newElementSize)
        {
            SmartLocationSearcher smartLocationSearcher = new SmartLocationSearcher();
            smartLocationSearcher.EmphasizedObject = Selection.Element;
            smartLocationSearcher.DisplayedObjects = Diagram!.GetAllIntersectingSelectableElements(ZoomedDrawArea, true);
            smartLocationSearcher.NewElementSize = newElementSize;
            smartLocationSearcher.WorkingArea = drawArea;
            
            //We need to take an instance
            object obj = Activator.CreateInstance(concreteElementType, true)!;
            if (obj is IConcreteDiagramElement concrete)
            {
                // An explicit modelElementType wins; otherwise the element's own model type is
                // used. An abstract model type leaves the instance without a model element.
                Type modType = modelElementType ?? concrete.GetModelElementType();
                if (!modType.IsAbstract)
                {
                    object modObj = Activator.CreateInstance(modType, true)!;
                    if (modObj is IModelElement modele)
                        concrete.ModelElement = modele;
                }
            }
            // The instance's type picks the search: sequence actions use their model element's
            // action type, relations and border elements have dedicated searches, and everything
            // else goes to the general Search.
            if(obj is ConcreteUmlSequenceAction action)
            {
                smartLocations = smartLocationSearcher.SearchForSequenceAction(action.ModelElement.ActionType);
            }
            else if (obj is ConcreteRelation conRel)
            {
                smartLocations = smartLocationSearcher.SearchForRelation();
            }
            else if (obj is ConcreteBorderElement borderEle)
            {
                smartLocations = smartLocationSearcher.SearchForBorderElement(borderEle);
            }
            else
            {
                // If the created type isn't an IConcreteDiagramElement, Search receives null here.
                smartLocations = smartLocationSearcher.Search(obj as IConcreteDiagramElement);
            }
            if (smartLocations.Count > 0)
            {
                contextToolbar = null;
            }

            InvalidateCanvas();
        }

        /// <summary>
        /// Returns the shared list itself, so callers see later refills and the Clear done by
        /// CancelSmartLocations.
        /// </summary>
        internal List<SmartLocation> GetSmartLocations()
        {
            return smartLocations;
        }

        /// <summary>
        /// A key press of Control, Shift or Alt alone is ignored, so pressing a modifier before the
        /// real key doesn't trigger or cancel the shown locations.
        /// </summary>
        private void ProcessSmartLocationKeys(KeyEventArgs e)
        {
            //Ignore if the key is on its own modifier
            if (e.KeyData == (Keys.Control | Keys.ControlKey)) return;
            if (e.KeyData == (Keys.Shift | Keys.ShiftKey)) return;
            if (e.KeyData == (Keys.Alt | Keys.Menu)) return;


            // Only the first location whose EvaluateKey accepts the key is handled; the loop
            // breaks after it, whether or not a command was built.
            foreach (SmartLocation location in smartLocations)
            {
                if (location.EvaluateKey(e))
                {
                    Command? command = null;
                    // Select locations just select their item and build no command.
                    if (location is SelectSmartLocation select)
                    {
                        SelectElement(select.Item);
                    }
                    else if (location is RelationSmartLocation reLocation && ActiveTool is RelationTool reTool)
                    {
                        // This branch needs both a relation location and an active RelationTool.
                        // Otherwise it is skipped and the location falls through to the following
                        // branches.
                        command = reTool.GetDefaultCommandFor(reLocation.StartItem, reLocation.EndItem, false, reLocation.StartPoint, reLocation.EndPoint);
                    }
                    else if (location is SequenceActionSmartLocation actionLocation)
                    { 
                        // The action type comes from the location unless the active tool is one of
                        // the three sequence tools, whose own Type then overrides it.
                        var type = actionLocation.ActionType;
                        if (ActiveTool is SequenceActionTool toolSeq)
                            type = toolSeq.Type;
                        else if (ActiveTool is SequenceSelfMessageTool selftool)
                            type = selftool.Type;
                        else if (ActiveTool is SequenceRecursiveMessageTool rectool)
                            type = rectool.Type;
                        if (actionLocation.IsSelfMessage)
                        {
                            // A self message needs a lifeline, taken from an activation bar's
                            // lifeline or the start item itself. If neither gives one, no command
                            // is built.
                            ConcreteUmlBaseLifeline? lifeline = (actionLocation.StartItem as ConcreteUmlActivationBar)?.GetLifeline() ?? actionLocation.StartItem as ConcreteUmlBaseLifeline;
                            if (lifeline != null)
                                command = new AddSelfSequenceActionCommand(lifeline, Diagram!, canvasProcessor, type);
                        }
                        else
                        {
                            var item1 = actionLocation.StartItem;
                            var item2 = actionLocation.EndItem;
                            // Two activation bars, two lifelines, or one of each all produce the
                            // same command. Any other pair of items leaves command null.
                            if (item1 is ConcreteUmlActivationBar bar1 && item2 is ConcreteUmlActivationBar bar2)
                                command = new AddSequenceActionCommand(new List<IConcreteDiagramElement>() { bar1, bar2 }, Diagram!, canvasProcessor, type);
                            else if (item1 is ConcreteUmlBaseLifeline line1 && item2 is ConcreteUmlBaseLifeline line2)
                                command = new AddSequenceActionCommand(new List<IConcreteDiagramElement>() { line1, line2 }, Diagram!, canvasProcessor, type);
                            else if ((item1 is ConcreteUmlActivationBar || item1 is ConcreteUmlBaseLifeline) &&
                            (item2 is ConcreteUmlActivationBar || item2 is ConcreteUmlBaseLifeline))
                                command = new AddSequenceActionCommand(new List<IConcreteDiagramElement>() { item1, item2 }, Diagram!, canvasProcessor, type);
                        }
                    }
                    else
                    {
                        // General case: the active tool, told the current Shift state, builds its
                        // default creation command at the location's top-left corner.
                        ActiveTool.ShiftModifier = ShiftPressed;
                        command = ActiveTool.GetDefaultCommand(location.TargetBounds.Location, null);
                        // With a target, the creation is wrapped in a combined command. It also
                        // adds the created elements to the target container and, when the target
                        // is a relation, connects the first created element to its missing end,
                        // the from end taking priority.
                        if (location.Target != null)
                        {
                            List<ElleRen.Core.Commands.Command> comList = new();
                            comList.Add((ElleRen.Core.Commands.Command)command);
                            var elements = GetCreatedElements(command);
                            comList.Add(new AddToContainerCommand(elements, location.Target, false));
                            if (location.Target is ConcreteRelation crel)
                            {

                                if (crel.FromItem == null)
                                {
                                    // elements[0] assumes the creation command produced at least
                                    // one element.
                                    comList.Add(new SetFromItemCommand(crel, elements[0]));
                                }
                                else if (crel.ToItem == null)
                                {
                                    comList.Add(new SetToItemCommand(crel, elements[0]));
                                }
                            }

                            command = new CombinedCreateCommand("CreateElementBySmartKey", comList, elements, elements.FirstOrDefault());
                        }
                    }
                    if (command != null)
                    {
                        // After executing, the first created element is selected for editing and
                        // the default tool is restored when possible.
                        Project!.Execute(command);
                        var elementToEdit = GetCreatedElements(command);
                        if (elementToEdit.Count >= 1)
                            SelectAndEdit(elementToEdit.FirstOrDefault());
                        TryUseDefaultTool();
                    }
                    // The locations are cleared after any accepted key, including when no command
                    // could be built.
                    InvalidateCanvas();
                    CancelSmartLocations();
                    break;
                }
            }
        }

        /// <summary>
        /// A CreateCommand gives its single element and a CombinedCreateCommand a copy of its
        /// created elements. Any other command gives an empty list, which skips SelectAndEdit after
        /// execution.
        /// </summary>
        private List<IConcreteDiagramElement> GetCreatedElements(Command command)
        {
            if (command is CreateCommand crcommand)
            {
                return new List<IConcreteDiagramElement> { crcommand.DiagramElement };
            }
            else if (command is CombinedCreateCommand combcommand)
            { return new List<IConcreteDiagramElement>(combcommand.CreatedElements); }
            else return new List<IConcreteDiagramElement>();

        }

        /// <summary>
        /// Clears the shared list in place rather than replacing it, so references handed out by
        /// GetSmartLocations become empty too.
        /// </summary>
        private void CancelSmartLocations()
        {
            smartLocations.Clear();
            InvalidateCanvas();
        }

        /// <summary>
        /// Opens the properties dialog modally, owned by the parent form, and repaints the canvas
        /// only when it closes with OK.
        /// </summary>
        private void DiagramPropertiesMenuItem_Click(object? sender, GarreTix.Controls.BetterToolbars.Model.ItemEventArgs e)
        {
            using (DiagramPropertiesForm propertiesForm = new(Diagram!))
            {
                propertiesForm.Owner = ParentForm;
                propertiesForm.ShowDialog(ParentForm);
                if (propertiesForm.DialogResult == DialogResult.OK)
                {
                    InvalidateCanvas();
                }
            }
        }

        /// <summary>
        /// Copies only the zoom field; it doesn't repaint or update the rulers.
        /// </summary>
        internal void SynchronizeZoomWith(SimDiagramControl diagramControl)
        {
            this.zoom = diagramControl.zoom;
        }

        internal void SynchronizeSelectionWith(SimDiagramControl diagramControl)
        {
            this.Selection.CopyFrom(diagramControl.Selection);
        }
        /// <summary>
        /// Both rulers get the same unit: the one matching the diagram size's unit symbol, or
        /// pixels when there is no diagram or size. Both then receive scaleZoom and are repainted.
        /// </summary>
        internal void UpdateRulers()
        {
            if (Diagram != null && Diagram.Size != null)
            {
                // the rulers take the drawing library's unit of the same symbol
                var unit = GarreTix.Common.Geometry.LengthUnit.GetBySymbol(Diagram.Size.Unit.Symbol, GarreTix.Common.Geometry.LengthUnit.Pixel);
                horizontalRulerControl.Unit = unit;
                verticalRulerControl.Unit = unit;
            }
            else
            {
                horizontalRulerControl.Unit = LengthUnit.Pixel;
                verticalRulerControl.Unit = LengthUnit.Pixel;
            }
            horizontalRulerControl.Zoom = scaleZoom;
            verticalRulerControl.Zoom = scaleZoom;
            horizontalRulerControl.Invalidate();
            verticalRulerControl.Invalidate();
        }

        #region IGlobalScrollable Members

        public int GetVerticalScrollValue()
        {
            return verticalScroll!.Value;
        }

        public int GetHorizontalScrollValue()
        {
            return horizontalScroll!.Value;
        }

        /// <summary>
        /// Clamps the value into the scrollbar's range before assigning it. With Minimum 0 and
        /// Maximum 500, 650 becomes 500 and -20 becomes 0.
        /// </summary>
        public void SetHorizontalScrollValue(int value)
        {
            horizontalScroll!.Value = Math.Max(Math.Min(value, horizontalScroll.Maximum), horizontalScroll.Minimum);
        }

        public void SetVerticalScrollValue(int value)
        {
            verticalScroll!.Value = Math.Max(Math.Min(value, verticalScroll.Maximum), verticalScroll.Minimum);
        }

        /// <summary>
        /// Respects the same allowDelete flag as the Delete key.
        /// </summary>
        public void DeleteSelectedElementsFromProject()
        {
            if (!allowDelete) return;
            AssociatedProcessor!.Execute(DialogCommandCatalog.DeleteSelectedElementsFromProject);
        }

        private void CopyDiagramMenuItem_Click(object? sender, GarreTix.Controls.BetterToolbars.Model.ItemEventArgs e)
        {
            AssociatedProcessor!.Execute(DialogCommandCatalog.CopyDiagramAsBitmap);
        }

        private void PasteMenuItem_Click(object? sender, GarreTix.Controls.BetterToolbars.Model.ItemEventArgs e)
        {
            Paste();
        }

        /// <summary>
        /// Prefers an image over text when the clipboard holds both. The new element is placed at
        /// the given position if there is one, created through a CreateCommand executed on the
        /// project, then selected for editing.
        /// </summary>
        internal void PasteOther(PointF? position = null)
        {
            if (Clipboard.ContainsImage())
            {
                Image? image = Clipboard.GetImage();
                if (image == null)
                    return;

                // The clipboard image is stored through Project.AddImage, and the element is sized
                // to its pixel dimensions. The image object is disposed after its width and height
                // are read.
                DrawingImage drImage = new DrawingImage(Project!, Project!.GetDefaultName(typeof(DrawingImage), ""));
                ConcreteImage concreteImage = drImage.CreateTypedDiagramElement();

                concreteImage.Image = Project!.AddImage(image);
                if (position != null)
                {
                    concreteImage.Location = position.Value;
                }
                concreteImage.Size = new SizeF(image.Width, image.Height);
                image.Dispose();
                CreateCommand command = new CreateCommand(concreteImage, Diagram!);
                Project!.Execute(command);
                SelectAndEdit(concreteImage);
            }
            else if (Clipboard.ContainsText())
            {
                string text = Clipboard.GetText();
                // The default name for the text item is requested for the DrawingItem type.
                TextItem item = new(Project!, Project!.GetDefaultName(typeof(DrawingItem), ""));
                ConcreteTextItem concreteItem = item.CreateTypedDiagramElement();
                item.Text = text;
                if (position != null)
                {
                    concreteItem.Location = position.Value;
                }
                CreateCommand command = new CreateCommand(concreteItem, Diagram!);
                Project!.Execute(command);
                SelectAndEdit(concreteItem);
            }
        }
        #endregion

        #region Searching
        /// <summary>
        /// Stores what the renderer should highlight. A documentation match also opens the
        /// documentation form and selects the matching text range. That form is built from the
        /// current selection's element, not from the element parameter, so a selection is required.
        /// </summary>
        internal void HighlightElementPart(IConcreteDiagramElement element, FoundPart part, int textPosition, int textLength)
        {
            highlightEnabled = true;
            highlightedElement = element;
            highlightedPart = part;
            highlightedTextPosition = textPosition;
            highlightedTextLength = textLength;
            if (part.Type == PartType.Documentation &&
                part.PartObject is ItemDocumentation documentation)
            {
                DiagramInfoIcon info = new DiagramInfoIcon(Selection.Element!, documentation.Owner!,
                    InfoIconType.Documentation, Rectangle.Round(Selection.Element!.Bounds));
                var form = ShowDocumentationForm(info, documentation.SectionName);
                if (form != null)
                {
                    form.SelectText(textPosition, textLength);
                }
            }
        }

        /// <summary>
        /// Clears only the part and the enabled flag; the element and text range stay set. The
        /// repaint, with Refresh forcing it to happen immediately, is skipped while
        /// Canvas.SuppressUpdate is true.
        /// </summary>
        internal void CancelHighlighting()
        {
            highlightedPart = null;
            highlightEnabled = false;
            if (!Canvas.SuppressUpdate)
            {
                InvalidateCanvas();
                canvas.Refresh();
            }
        }
        #endregion
        /// <summary>
        /// Does nothing without a parent EditorForm. It also does nothing when the active tool is
        /// already a PanTool that pans without a pressed button, so key repeat while Space is held
        /// doesn't keep re-setting the tool.
        /// </summary>
        internal void SelectPanTool()
        {
            var parent = GarreTix.Common.Gui.Utils.ControlUtils.FindParent<EditorForm>(this);
            if (parent != null && (parent.ActiveTool is not PanTool tool || !tool.PanWithoutPressedButton)) //Don't do this if it's already hand tool
            {
                canvasProcessor.Context.Execute(CommandCatalog.SetTool, 
                    new CommandArgument(DiagramControlToolCatalog.PanTool), new CommandArgument(false), 
                    new CommandArgument(new PanToolParameters(true)));
            }
        }
        /// <summary>
        /// Undoes SelectPanTool when Space is released, through the canvas processor's context.
        /// </summary>
        internal void SelectSelectionTool()
        {
            CanvasProcessor.Context.SelectSelectionTool();
        }
    }
}
