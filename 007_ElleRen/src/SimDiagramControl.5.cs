/*
 * Handles the diagram control's export and grid menu items, converts rectangles between diagram
 * and screen coordinates, and runs in-place field editing. Key presses in the value editor go
 * either to the type auto-complete list or to handlers that confirm, cancel, move between fields
 * or create connected elements. ConfirmEditing turns the editor's content into a project command
 * chosen by editor kind. It may raise option-choice requests for parse errors or duplicate names,
 * then closes the editor through CancelEditing and can move on to a next field. CancelEditing
 * moves EditedField into lastEditedField, and EditNextField and EditNextTemplateField continue
 * from it, so the order confirm, cancel, edit next matters.
 */
using GarreTix;
using GarreTix.Common;
using GarreTix.Common.Commands;
using GarreTix.Common.Gui.Resizing;
using GarreTix.Common.Gui.Scrollable;
using GarreTix.Common.Gui.Utils;
using GarreTix.Common.TextRendering;
using GarreTix.Common.Utils;
using GarreTix.Controls;
using GarreTix.Controls.ThemedControls;
using GarreTix.Localization;
using ElleRen.Controls;
using ElleRen.Controls.FormattedTextEditor;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands.ContextCommands;
using ElleRen.Core.Commands.FieldProcessing;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Diagramming;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.MetaModel;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.DiagramTemplates;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.Projecting.Settings;
using ElleRen.Core.Projecting.Types;
using ElleRen.Core.Simulation;
using ElleRen.Core.Utils;
using ElleRen.DiagramControl;
using ElleRen.Dialogs.Exporting;
using ElleRen.Projecting;
using ElleRen.Svg;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Linq;
using System.Linq.Expressions;
using System.Timers;
using System.Windows.Forms;
using ElleRen.Actions;
using ElleRen.Core.Commands.TypeProcessing;
using System.Collections.Concurrent;
using ElleRen.Core.DiagramItems.UmlObjects;
using IContextEditor = GarreTix.Common.Commands.IContextEditor;
using IClipboardEditor = GarreTix.Common.Commands.IClipboardEditor;
using ControlUtils = GarreTix.Common.Gui.Utils.ControlUtils;
namespace ElleRen;
public partial class SimDiagramControl : UserControl, ILocalizable, IGlobalScrollable, IZoomable, IClipboardEditor, IContextEditor, IDiagramEditor
{
    private void ExportDiagramMenuItem_Click(object sender, GarreTix.Controls.BetterToolbars.Model.ItemEventArgs e)
    {
        // The menu handler only forwards to the public ExportDiagram, so every caller shares one
        // export path.
        ExportDiagram();
    }

    public void ExportDiagram()
    {
        // ExportUtils receives the whole diagram and the hosting form and does all of the export
        // work.
        ExportUtils.ExportDiagram(Diagram, ParentForm);
    }

    private void ShowGridMenuItem_Click(object sender, GarreTix.Controls.BetterToolbars.Model.ItemEventArgs e)
    {
        // Flips the grid flag and saves the new value to user settings so it persists. The canvas
        // is then invalidated, because showing or hiding the grid only changes what is drawn.
        GridSettings.VisibleGrid = !GridSettings.VisibleGrid;
        ElleRen.Properties.Settings.Default.ShowGrid = GridSettings.VisibleGrid;
        InvalidateCanvas();
    }

    private void SnapToGridMenuItem_Click(object sender, GarreTix.Controls.BetterToolbars.Model.ItemEventArgs e)
    {
        // Snapping only affects later placement, so no repaint follows. The new value is saved to
        // user settings as well.
        canvasProcessor.GridSettings.SnapToGrid = !canvasProcessor.GridSettings.SnapToGrid;
        ElleRen.Properties.Settings.Default.SnapToGrid = canvasProcessor.GridSettings.SnapToGrid;
    }

    private void StrokeFadingAnimationTimer_Elapsed(object sender, ElapsedEventArgs e)
    {
    }

    public void InvalidateStroke()
    {
        // When no stroke is in progress there is nothing to repaint.
        if (canvasProcessor.CurrentStroke != null)
        {
            RectangleF rr = canvasProcessor.CurrentStroke.GetBounds();
            // Adds a 10-unit margin on every side of the stroke's bounds. A box at (50,50) sized
            // 100×40 becomes (40,40) sized 120×60, so stroke parts lying on the edge are repainted
            // too.
            rr.Inflate(10, 10);
            // Rounds the float bounds to whole units before invalidating.
            InvalidateRealPos(Rectangle.Round(rr));
        }
    }

    /// <summary>
    /// Scales the position by scaleZoom, then subtracts the drawArea offset; the size is only
    /// scaled. With X=100, zoom 1.5 and drawArea.X=50 the screen X is 150−50=100. The int casts
    /// truncate.
    /// </summary>
    public Rectangle DiagramRectangleToScreen(Rectangle rectangle)
    {
        return new Rectangle((int)(rectangle.X * scaleZoom) - drawArea.X,
            (int)(rectangle.Y * scaleZoom) - drawArea.Y, (int)(rectangle.Width * scaleZoom),
            (int)(rectangle.Height * scaleZoom));
    }

    /// <summary>
    /// Inverse of DiagramRectangleToScreen: adds the drawArea offset, then divides by the zoom.
    /// Screen X=100, drawArea.X=50 and zoom 1.5 give 150/1.5=100. Because of truncation a round
    /// trip can drift by one unit.
    /// </summary>
    public Rectangle DiagramRectangleFromScreen(Rectangle rectangle)
    {
        return new Rectangle((int)((rectangle.X + drawArea.X) / scaleZoom),
            (int)((rectangle.Y + drawArea.Y) / scaleZoom),
            (int)(rectangle.Width / scaleZoom), (int)(rectangle.Height / scaleZoom));
    }

    #region Editor methods

    /// <summary>
    /// While the type list is open, Up and Down move in it, Enter or Tab takes the chosen entry
    /// into the editor and Escape closes the list; other keys go on to the editor.
    /// </summary>
    private void ProcessAutoCompleteKeyDown(object sender, KeyEventArgs e)
    {
        // Each key handled below sets both Handled and SuppressKeyPress, so the editor gets
        // neither the key nor a KeyPress for it.
        switch (e.KeyCode)
        {
            case Keys.Up:
                typeAutoCompleteControl.SelectPreviousItem();
                e.Handled = e.SuppressKeyPress = true;
                break;
            case Keys.Down:
                typeAutoCompleteControl.SelectNextItem();
                e.Handled = e.SuppressKeyPress = true;
                break;
            case Keys.Enter:
            case Keys.Tab:
                // The sender is the editor control that receives the chosen entry.
                typeAutoCompleteControl.AutoComplete((Control)sender);
                e.Handled = e.SuppressKeyPress = true;
                break;
            case Keys.Escape:
                typeAutoCompleteControl.Close();
                e.Handled = e.SuppressKeyPress = true;
                break;
        }
    }

    private void ValueTextBox_KeyDown(object sender, KeyEventArgs e)
    {
        // Backspace processing from ControlUtils runs for every key, even when no field is being
        // edited.
        ControlUtils.ProcessControlBackspaceKeyDown(sender, e);
        // The rest of the handling applies only while a field is being edited.
        if (EditedField != null)
        {
            // With the type list open, Enter is left untouched here because
            // ProcessAutoCompleteKeyDown below suppresses it.
            if (typeAutoCompleteControl.Visible && e.KeyCode == Keys.Enter)
            {
            }
            else if (EditedField.ConfirmationPreferred && EditedField.MultilineText)
            {
                // For a multiline field that prefers confirmation, a plain Enter is suppressed so
                // it adds no line. Ctrl+Enter is not suppressed here.
                if (e.KeyCode == Keys.Enter && !e.Control)
                    e.SuppressKeyPress = true;
            }
            else
            {
                // A single-line field swallows Enter so no newline or beep reaches the text box;
                // the Enter confirms it below.
                if (e.KeyCode == Keys.Enter && !EditedField.MultilineText)
                    e.SuppressKeyPress = true;
            }


            // While the list is open, every key goes to the auto-complete handling and none of the
            // navigation below runs.
            if (typeAutoCompleteControl.Visible)
            {
                ProcessAutoCompleteKeyDown(sender, e);
            }
            else
            {
                // On a multiline field Ctrl+Enter confirms, or Enter alone where confirmation is
                // preferred (its Enter adds no line); a single-line field's Enter confirms. Adding
                // Shift also moves on to the next field.
                if (e.KeyCode == Keys.Enter && EditedField != null &&
                    (!EditedField.MultilineText ||
                     EditedField.MultilineText && !EditedField.ConfirmationPreferred && e.Control ||
                     EditedField.MultilineText &&
                     EditedField.ConfirmationPreferred && !e.Control))
                {
                    // Shift passes editNext=true. Both calls allow template continuation, so
                    // without Shift editing can still move to the next template field.
                    if (e.Shift)
                        ConfirmEditing(true, true);
                    else
                        ConfirmEditing(false, true);
                }
                else if (!e.Alt && e.KeyCode == Keys.Up &&
                         ControlUtils.IsInFirstLine(valueTextBox))
                {
                    // Up on the first line leaves the field. Handled is set only when navigation
                    // succeeds; otherwise the text box processes Up as usual. Ctrl is passed on to
                    // the navigation.
                    if (NavigatePreviousField(e.Control))
                        e.Handled = true;
                }
                else if (!e.Alt && e.KeyCode == Keys.Down && ControlUtils.IsInLastLine(valueTextBox))
                {
                    // Down on the last line mirrors the Up case: it leaves the field, and Handled
                    // is set only on success.
                    if (NavigateNextField(e.Control))
                        e.Handled = true;
                }
                else if (e.KeyCode == Keys.Escape)
                {
                    // Escape throws away the typed text; no command is executed.
                    CancelEditing();
                }
                else if (e.KeyCode == Keys.Oemcomma && e.Modifiers == Keys.None)
                {
                    // A comma with no modifier asks for the default transition from the selected
                    // element.
                    AddDefaultTransition();
                }
                else if (e.KeyCode == Keys.Right && valueTextBox.SelectionStart == valueTextBox.Text.Length)
                {
                    // Right with the caret at the end of the text moves to the next field.
                    NavigateNextField(e.Control);
                }
                else if (e.KeyCode == Keys.Left && valueTextBox.SelectionStart == 0)
                {
                    // Left with the caret at the very start moves to the previous field.
                    NavigatePreviousField(e.Control);
                }
                else if (e.KeyCode == Keys.Tab && !e.Shift && editedField?.ConfirmationPreferred == true)
                {
                    // Tab moves forward only on fields that prefer confirmation; on other fields
                    // Tab is left to the text box. Both flags keep the Tab from reaching the text
                    // box.
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    NavigateNextField(e.Control);
                }
                else if (e.KeyCode == Keys.Tab && e.Shift)
                {
                    // Shift+Tab moves back on every kind of field.
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    NavigatePreviousField(e.Control);
                }
            }
        }
    }

    private void RepeatLastInsert()
    {
        // Before any tool has inserted an element there is nothing to repeat, so the catalog
        // action is not run.
        if (CanvasProcessor.Context.LastUsedToolForInsert == null)
            return;

        AssociatedProcessor.Execute(DialogCommandCatalog.RepeatLastInsertAction);
    }

    /// <summary>
    /// Repeats last relationship transition
    /// </summary>
    /// <returns>True if last used transition was still present in diagram</returns>
    private bool RepeatLastTransition()
    {
        // The last creation element must still belong to this diagram: its ParentDiagram must
        // match and Diagram.Contains must find it. A null element makes ParentDiagram null, which
        // differs from Diagram, so the method returns false.
        if (CanvasProcessor.Context.LastCreationContextElement?.ParentDiagram != Diagram ||
            !Diagram.Contains(CanvasProcessor.Context.LastCreationContextElement, false))
            return false;

        AssociatedProcessor.Execute(DialogCommandCatalog.RepeatLastTransitionAction);
        return true;
    }

    private void AddDefaultTransition()
    {
        // Expects Selection.Element to be set, since the element's ModelElement is read right
        // away.
        IConcreteDiagramElement element = Selection.Element;
        ElementType elementType = MetaModel.Instance.GetElementType(element.ModelElement);
        // The Unspecified direction asks for the element type's default transition in any
        // direction. When there is none, nothing happens.
        AllowedTransition defaultTransition = AllowedTransitions.Instance.GetDefaultTransitionFor(Diagram, elementType, TransitionDirection.Unspecified);
        if (defaultTransition != null)
            AssociatedProcessor.Execute(DialogCommandCatalog.AutoCreateTransition,
                new CommandArgument(defaultTransition));
    }

    private void InsertConnectedElementAbove()
    {
        IConcreteDiagramElement element = Selection.Element;
        // Elements with their own up-insert behaviour use InsertDefaultElementUp. Others fall back
        // to the default upward transition for their element type, if one exists.
        if (element.HasCustomDefaultInsertUpAction())
        {
            AssociatedProcessor.Execute(CommandCatalog.InsertDefaultElementUp);
        }
        else
        {
            ElementType elementType = MetaModel.Instance.GetElementType(element.ModelElement);
            AllowedTransition defaultTransition =
                AllowedTransitions.Instance.GetDefaultTransitionFor(Diagram, elementType, TransitionDirection.Up);
            if (defaultTransition != null)
                AssociatedProcessor.Execute(DialogCommandCatalog.AutoCreateTransition, new CommandArgument(defaultTransition));
        }
    }

    private void InsertConnectedElementBelow()
    {
        // Mirrors InsertConnectedElementAbove for the downward direction, using
        // InsertDefaultElementDown or the default Down transition.
        IConcreteDiagramElement element = Selection.Element;
        if (element.HasCustomDefaultInsertDownAction())
        {
            AssociatedProcessor.Execute(CommandCatalog.InsertDefaultElementDown);
        }
        else
        {
            ElementType elementType = MetaModel.Instance.GetElementType(element.ModelElement);
            AllowedTransition defaultTransition =
                AllowedTransitions.Instance.GetDefaultTransitionFor(Diagram, elementType, TransitionDirection.Down);
            if (defaultTransition != null)
                AssociatedProcessor.Execute(DialogCommandCatalog.AutoCreateTransition, new CommandArgument(defaultTransition));
        }
    }

    public void CancelEditing()
    {
        // At most one editor is returned; the text box is checked first, then the combo box, then
        // the formatted editor.
        Control visibleEditorControl = GetVisibleEditorControl();
        if (visibleEditorControl != null)
        {
            if (visibleEditorControl.Visible)
            {
                visibleEditorControl.Hide();
                visibleEditorControl.Enabled = false;
                // The editor is taken out of the canvas while the canvas gets focus, then added
                // back. Focus lands on the canvas, and the editor stays a child for later edits.
                canvas.Controls.Remove(visibleEditorControl);
                canvas.Focus();
                canvas.Controls.Add(visibleEditorControl);
            }
        }

        typeAutoCompleteControl.Close();

        // Keeping the field in lastEditedField lets EditNextField and EditNextTemplateField
        // continue from it after EditedField is cleared. ConfirmEditing relies on this because it
        // cancels before moving on.
        lastEditedField = EditedField;
        EditedField = null;
        valueEditorTool = null;
        // Raises ItemChanged for the element that owned the field, so listeners can refresh it.
        if (lastEditedField != null)
            OnItemChanged(new ItemChangeEventArgs(lastEditedField.Parent));
    }

    private bool IsDisplayedFieldEditor()
    {
        return valueTextBox.Visible || valueComboBox.Visible || formattedTextEditor.Visible;
    }

    private Control GetVisibleEditorControl()
    {
        if (valueTextBox.Visible)
            return valueTextBox;
        if (valueComboBox.Visible)
            return valueComboBox;
        if (formattedTextEditor.Visible)
            return formattedTextEditor;
        return null;
    }

    internal void ConfirmEditing(bool editNext, bool allowEditingNextTemplateField = false)
    {
        // Needs either a field in edit or a value editor tool; with neither, there is nothing to
        // confirm.
        if (EditedField == null && valueEditorTool == null)
            return;

        // The index is taken before CancelEditing clears the field. It is -1 when the field is not
        // one of the diagram's active fields.
        currentActiveFieldIndex = GetActiveFieldIndexBy(editedField);
        Control visibleEditorControl = GetVisibleEditorControl();
        if (visibleEditorControl != null && valueEditorTool != null)
        {
            // With a value editor tool the text goes only to the tool, and none of the field
            // command paths below run.
            valueEditorTool.ConfirmText(visibleEditorControl.Text);
        }
        else if (visibleEditorControl != null && (EditedField.TextValue != visibleEditorControl.Text ||
            ((visibleEditorControl as FormattedTextEditor)?.FormattedText != EditedField.Value)))
        {
            // This path is reached only when the editor's text or formatted text differs from the
            // field. Unchanged content writes nothing.
            DiagramNavigableField field = EditedField;
            Project project = field.Parent.Project;

            // Emptying a removable field deletes it through its remove command instead of saving
            // an empty value.
            if (visibleEditorControl.Text.Length == 0 && field.FieldObject is IRemovableField removableField)
            {
                project.Execute(removableField.GetRemoveCommand(true));
                InvalidateSelected();
            }
            else if (visibleEditorControl is FormattedTextEditor formattedTextEditorVisible)
            {
                // The formatted editor stores its FormattedText object rather than its plain text.
                FormattedText ftx = formattedTextEditorVisible.FormattedText;
                SetEditFieldObjectCommand command = new SetEditFieldObjectCommand(field.Parent, field, ftx);
                project.Execute(command);
            }
            else if (GetSelectedItemFromComboBoxEditor(visibleEditorControl) is ModelElementBase element)
            {
                // A combo box selection that is a model element is stored as that element, not as
                // its text.
                SetEditFieldObjectCommand command = new(field.Parent, field, element);
                project.Execute(command);
            }
            else
            {
                string text = visibleEditorControl.Text;
                // Repeats the text comparison, because the branch above can also be entered
                // through the formatted-value check.
                if (text != EditedField.TextValue)
                {
                    // Text that does not parse is dropped without any command. Parsable text that
                    // has errors is still saved.
                    FieldParsingCheckResult parsingCheckResult = field.CheckParsing(project, text);
                    if (parsingCheckResult.IsParsable)
                    {
                        if (parsingCheckResult.HasErrors)
                        {
                            // The error choices are requested before the value command runs.
                            ProcessParsingErrors(parsingCheckResult);
                        }

                        SetEditFieldCommand command = new(field.Parent, field, text);
                        project.Execute(command);

                        // Only after a name field is saved does the duplicate-name check run on
                        // the new name.
                        if (field.IsNameField())
                        {
                            CheckDuplicateName(field.Parent);
                        }
                    }
                }
            }
        }

        // Every confirm path ends by closing the editor. This also stores the field in
        // lastEditedField for the next step.
        CancelEditing();

        // With editNext the next field is edited. Otherwise editing moves to the next template
        // field only when the field was found among the active fields and template continuation is
        // allowed.
        if (editNext)
            EditNextField(false, false);
        else if (currentActiveFieldIndex != -1 & allowEditingNextTemplateField)
            EditNextTemplateField(false);
    }

    private object GetSelectedItemFromComboBoxEditor(Control editorControl)
    {
        // Handles both plain and themed combo boxes. Any other editor gives null, so
        // ConfirmEditing falls through to the text path.
        if (editorControl is ComboBox comboBox)
            return comboBox.SelectedItem;
        else if (editorControl is ThemedComboBox comboBox2)
            return comboBox2.SelectedItem;
        return null;
    }

    int GetActiveFieldIndexBy(DiagramNavigableField editedField)
    {
        if (editedField == null)
            return -1;
        // Returns the first active field whose ElementIid matches the element. An empty FieldId
        // matches any field of that element; otherwise FieldId must equal the field's Uid. With
        // entries [A/"", B/"x"], editing field "x" of element B gives 1.
        List<ActiveField> fields = Diagram.ActiveFields;
        for (int i = 0; i < fields.Count; i++)
        {
            ActiveField activeFieldTmp = fields[i];
            if (editedField.Parent.Iid == activeFieldTmp.ElementIid &&
                (string.IsNullOrEmpty(activeFieldTmp.FieldId) ||
                 activeFieldTmp.FieldId == editedField?.ConcreteField?.Field?.Uid))
                return i;
        }
        return -1;
    }

    void CheckDuplicateName(IConcreteDiagramElement element)
    {
        // Relations are never checked for duplicate names.
        if (element is ConcreteRelation)
            return;

        // Finds elements in the project that have the same non-blank name and exactly the same
        // runtime type. The result can include the element itself, which is filtered out below.
        List<IModelElement> elementsWithTheSameName = Project.GetElements(true,
            true, true,
            (x) => !string.IsNullOrWhiteSpace(x.Name) && x.Name ==
            element.Name && x.GetType() == element.ModelElement.GetType());
        if (elementsWithTheSameName.Count > 0)
        {
            List<ChoiceOption> choices = [];
            foreach (IModelElement item in elementsWithTheSameName)
            {
                // Each other match becomes a choice that puts the chosen model element on this
                // element through ReplaceElementModelCommand.
                if (item != element.ModelElement)
                {
                    choices.Add(new ChoiceOption(item.GetFullName(), null, item, false,
                        (x) => Project.Execute(new ReplaceElementModelCommand(element,
                            (IModelElement)x.Value))));
                }
            }

            // A request is raised only when some other element shares the name. A Close option is
            // added last.
            if (choices.Count > 0)
            {
                choices.Add(new ChoiceOption("Close", "", false));
                canvasProcessor.RequestOptionChoice(this,
                new ChoiceEventArgs("ModelElementNameAlreadyUsed",
                    "ModelElementNameAlreadyUsed",
                    element.Name, [.. choices]));
            }
        }
    }

    void ProcessParsingErrors(FieldParsingCheckResult parsingCheckResult)
    {
        // Builds one choice request per unknown-type or unknown-object error. Errors of other
        // types add nothing.
        List<ChoiceEventArgs> results = [];
        foreach (FieldParsingError item in parsingCheckResult.Errors)
        {
            if (item.Type == FieldParsingErrorType.UnknownType)
            {
                UmlType mostSimilarType =
                    Project.TypeManager.FindMostSimilarType(item.Value, true);
                // Errors on operation parameters target the parameter instead of the whole
                // operation.
                ITypedField field = ResolveTargetTypedField(parsingCheckResult, item);
                List<ChoiceOption> choices2 = [];
                // The most similar existing type is offered unless it is missing or Void.
                if (mostSimilarType != null && mostSimilarType != UmlType.Void)
                    choices2.Add(new ChoiceOption("ExistingType", mostSimilarType.Name, mostSimilarType, false,
                        new ChangeFieldTypeCommand(parsingCheckResult.Parent.BaseElement, field, mostSimilarType)));
                // The remaining options create a new custom type, class, enumeration, interface or
                // data type named after the unknown text. LeaveEmpty, added below, sets the type
                // to Void.
                choices2.Add(new ChoiceOption("NewType", null, item.Value, true,
                    new CreateAndSetNewCustomTypeCommand
                    (Project.TypeManager, (ITypedField)parsingCheckResult.Field, item.Value))
                    );

                choices2.Add(new ChoiceOption("Class", SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlClass), null, item.Value,
                        true, new CreateAndSetNewClassifierTypeCommand(Diagram, parsingCheckResult.Parent,
                        (ITypedField)parsingCheckResult.Field, item.Value,
                        typeof(UmlClass), CanvasProcessor.CommonToolSettings)));
                choices2.Add(new ChoiceOption("Enumeration", SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlEnumeration), null, item.Value,
                    true, new CreateAndSetNewClassifierTypeCommand(Diagram, parsingCheckResult.Parent,
                        (ITypedField)parsingCheckResult.Field, item.Value,
                        typeof(UmlEnumeration), CanvasProcessor.CommonToolSettings)));
                choices2.Add(new ChoiceOption("Interface", SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlInterface), null, item.Value,
                        true, new CreateAndSetNewClassifierTypeCommand(Diagram, parsingCheckResult.Parent,
                        (ITypedField)parsingCheckResult.Field, item.Value,
                        typeof(UmlInterfaceClassifier), CanvasProcessor.CommonToolSettings)));
                choices2.Add(new ChoiceOption("DataType", WorkspaceCommandIcons.Get("ToolUmlDataType"),
                    null, item.Value,
                        true, new CreateAndSetNewClassifierTypeCommand(Diagram, parsingCheckResult.Parent,
                        (ITypedField)parsingCheckResult.Field, item.Value,
                        typeof(UmlDataType), CanvasProcessor.CommonToolSettings)));

                choices2.Add(new ChoiceOption("LeaveEmpty", null, null, false,
                    new ChangeFieldTypeCommand(parsingCheckResult.Parent.BaseElement, field,
                    UmlType.Void)));

                results.Add(new ChoiceEventArgs("ResolveUnknownType",
                    "UnknownType", item.Value, [.. choices2]));
            }
            else if (item.Type == FieldParsingErrorType.ObjectNotFound)
            {
                // The error's Tag narrows the similarity search by element type. It is null when
                // the tag is not a Type.
                Type t = item.Tag as Type;
                IModelElement mostSimilarElement = Project.FindMostSimilarElement(item.Value, t);
                List<ChoiceOption> choices = [];
                // Ok keeps the typed value and runs no command.
                choices.Add(new ChoiceOption("Ok", null, item.Value, true, null));
                // FixError, offered only when a similar element exists, writes that element's name
                // into the field. LeaveEmpty clears the field.
                if (mostSimilarElement != null)
                    choices.Add(new ChoiceOption("FixError", mostSimilarElement.Name,
                        mostSimilarElement, false, new SetEditFieldCommand(parsingCheckResult.Parent,
                        parsingCheckResult.DiagramField, mostSimilarElement.Name, true)));
                choices.Add(new ChoiceOption("LeaveEmpty", null, null, false,
                    new SetEditFieldCommand(parsingCheckResult.Parent,
                    parsingCheckResult.DiagramField, null, true)));

                results.Add(new ChoiceEventArgs("ResolveUnknownObject",
                    "UnknownObject", item.Value, [.. choices]));
            }
        }

        // Only the first request is sent; the rest ride along in error order as its NextChoices.
        if (results.Count > 0)
        {
            ChoiceEventArgs first = results[0];
            first.NextChoices = results.Skip(1).ToList();
            CanvasProcessor.RequestOptionChoice(this, first);
        }
    }

    private ITypedField ResolveTargetTypedField(FieldParsingCheckResult parsingCheckResult, FieldParsingError error)
    {
        // By default the target is the parsed field itself, or null when it is not typed.
        ITypedField field = parsingCheckResult.Field as ITypedField;
        // Only "Param.Type" errors on an operation field with an index in range are redirected to
        // a parameter. Index 2 with three parameters gives Parameters[2]; an index out of range
        // keeps the operation field.
        if (error.Field == "Param.Type" &&
            error.Index >= 0 &&
            field is OperationField operationField)
        {
            if (error.Index < operationField.Parameters.Count)
            {
                field = operationField.Parameters[error.Index];
            }
        }

        return field;
    }

    private void EditNextField(bool reverseOrder, bool nextSection)
    {
        // Falls back to lastEditedField, because callers reach this after CancelEditing has
        // cleared EditedField.
        DiagramNavigableField hf = EditedField ?? lastEditedField;
        if (hf != null)
        {
            DiagramNavigableField hfn = hf.Parent.EditNextField(canvasProcessor, hf,
                reverseOrder, nextSection);
            // When the parent element's own navigation returns another concrete field, or the
            // current field has none, that field is hovered. When it returns the same field, the
            // element has no further field, so the next template field is taken and its element
            // selected.
            if (hfn?.ConcreteField != hf?.ConcreteField || hf?.ConcreteField == null)
                canvasProcessor.HoverField = hfn;
            else
            {
                DiagramNavigableField nextField = GetNextFieldByTemplate(reverseOrder);
                if (nextField != null)
                {
                    canvasProcessor.HoverField = nextField;
                    SelectElements(new[] { nextField.Parent });
                }
            }

            // Editing starts only when a hovered field exists.
            if (HoverField != null)
                StartFieldEditing();
        }
    }

    private void
        EditNextTemplateField(
            bool reverseOrder)
    {
        DiagramNavigableField hf = EditedField ?? lastEditedField;
        if (hf != null)
        {
            // Unlike EditNextField, this always jumps by template order and selects the new
            // field's parent element first.
            DiagramNavigableField nextField = GetNextFieldByTemplate(reverseOrder);
            if (nextField != null)
            {
                canvasProcessor.HoverField = nextField;
                SelectElements(new[] { nextField.Parent });
                StartFieldEditing();
            }
        }
    }

    /// <summary>
    /// Moves to next available field.
    /// </summary>
    public void EditNextFieldByTemplate()
    {
        // Moves forward within the current element's fields, the same way as confirming with
        // Shift+Enter, not by section.
        EditNextField(false, false);
    }

    #endregion
}
