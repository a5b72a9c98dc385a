using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ElleRen.DiagramControl;

namespace ElleRen
{
    /// <summary>
    /// The diagram control's handlers of its designer's canvas and editors that the other pieces lack.
    /// </summary>
    public partial class SimDiagramControl
    {
        /// <summary>
        /// A click on the canvas takes the keyboard there, unless a field is being edited.
        /// </summary>
        private void Canvas_Click(object sender, EventArgs e)
        {
            if (!IsDisplayedFieldEditor())
                canvas.Focus();
        }

        /// <summary>
        /// The mouse over the canvas of the active window takes the keyboard there (for the smart
        /// keys), unless a field is being edited.
        /// </summary>
        private void Canvas_MouseEnter(object sender, EventArgs e)
        {
            if (!IsDisplayedFieldEditor() && ParentForm != null && ParentForm.ContainsFocus)
                canvas.Focus();
        }

        /// <summary>
        /// Nothing stays hovered once the mouse left the canvas.
        /// </summary>
        private void Canvas_MouseLeave(object sender, EventArgs e)
        {
            toolTip.Hide(canvas);
            if (canvasProcessor.HoverElement == null && canvasProcessor.HoverField == null)
                return;
            canvasProcessor.HoverElement = null;
            canvasProcessor.HoverField = null;
            InvalidateCanvas();
        }

        /// <summary>
        /// A drag that left the canvas takes its preview and drop target with it.
        /// </summary>
        private void Canvas_DragLeave(object sender, EventArgs e)
        {
            EndDragPreview();
        }

        /// <summary>
        /// Escape cancels the drag, and its preview goes.
        /// </summary>
        private void Canvas_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
            if (!e.EscapePressed)
                return;
            e.Action = DragAction.Cancel;
            EndDragPreview();
        }

        private void EndDragPreview()
        {
            InvalidateDragBounds();
            ResetDragBounds();
            dragDropType = ElementDropType.None;
            dropTargetArea = null;
            InvalidateCanvas();
        }

        /// <summary>
        /// A typed character renames the selected element: its name's editor opens with the character.
        /// </summary>
        private void Canvas_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (IsDisplayedFieldEditor() || char.IsControl(e.KeyChar) || Selection.Element == null || canvasProcessor.LockedPositions)
                return;

            SelectAndEditName(Selection.Element);
            if (valueTextBox.Visible)
            {
                valueTextBox.Text = e.KeyChar.ToString();
                valueTextBox.SelectionStart = valueTextBox.Text.Length;
                e.Handled = true;
            }
        }

        /// <summary>
        /// In the formatted text editor Escape cancels, and Ctrl+Enter confirms (with Shift, the next
        /// field is edited).
        /// </summary>
        private void FormattedTextEditor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                CancelEditing();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Enter && e.Control)
            {
                ConfirmEditing(e.Shift, true);
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// In the choice editor Enter confirms (with Shift, the next field is edited) and Escape
        /// cancels.
        /// </summary>
        private void ValueComboBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                ConfirmEditing(e.Shift, true);
                e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                CancelEditing();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Enter in a single-line field that reaches the text box confirms the field.
        /// </summary>
        private void ValueTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r' && EditedField != null && !EditedField.MultilineText)
            {
                e.Handled = true;
                ConfirmEditing(false, true);
            }
        }

        /// <summary>
        /// The changed elements fit their size to their content as the auto-size setting says (with
        /// OnlyIfBigger they only grow); the auto-size joins the user's step that it follows, so that
        /// one undo takes back both. Elements no longer on the diagram (an undone drawing whose name
        /// editor closes) are left alone, so the undone step stays to be redone.
        /// </summary>
        private void AutoSizeElements(List<Core.Projecting.IConcreteDiagramElement> elements)
        {
            elements = elements?.Where(x => Diagram?.Contains(x, true) == true).ToList();
            var type = Core.DiagramItems.DefaultElementSettings.GlobalDefault.AutoSizeType;
            if (type == Core.Layouts.Sizing.AutoSizeType.None || elements == null || elements.Count == 0 || Project == null)
                return;
            var undoStack = Project.ExecutedCommands.UndoStack;
            var step = undoStack.First?.Value;
            Project.Execute(new Core.Commands.AutoSizeCommand(elements, type == Core.Layouts.Sizing.AutoSizeType.OnlyIfBigger));
            if (step != null && undoStack.First?.Next?.Value == step)
            {
                var autoSize = undoStack.First.Value;
                undoStack.RemoveFirst();
                undoStack.First.Value = new GarreTix.Common.Commands.CombinedCommand((step as GarreTix.Common.Commands.CombinedCommand)?.Name ?? step.ToString(), step, autoSize);
            }
        }

        #region Clipboard editor

        /// <summary>
        /// The selected elements go to the clipboard (as elements, pictures and text).
        /// </summary>
        public bool Copy()
        {
            if (Selection.IsEmpty())
                return false;
            Utils.ClipboardHelper.Copy(Selection.Elements.ToList(), Handle, ElleRen.Properties.Settings.Default.RelationshipRenderingOrder);
            return true;
        }

        /// <summary>
        /// Copied elements are pasted into the diagram (as new copies or as instances, as the user
        /// chose last); a picture or a text on the clipboard becomes a new element.
        /// </summary>
        public bool Paste()
        {
            if (Diagram == null || Diagram.Locked)
                return false;

            var result = Core.Utils.DiagramClipboardUtils.PasteElementsFromClipboard(Diagram);
            if (result == null)
            {
                PasteOther();
                return true;
            }
            canvasProcessor.PasteItems(Diagram, result, ElleRen.Properties.Settings.Default.PasteDialogChoice);
            SelectElements(result.PastedElements);
            return true;
        }

        public bool Cut()
        {
            return Copy() && Delete();
        }

        /// <summary>
        /// The selected elements leave the diagram (their model elements stay in the project).
        /// </summary>
        public bool Delete()
        {
            if (Selection.IsEmpty() || Diagram == null || !allowDelete)
                return false;
            Project.Execute(new Core.Commands.DeleteCommand(Selection.Elements.ToList(), Diagram));
            return true;
        }

        /// <summary>
        /// Every element of the diagram is selected.
        /// </summary>
        public bool SelectAll()
        {
            if (Diagram == null)
                return false;
            SelectElements(Diagram.GetAllSelectableItems());
            return true;
        }

        /// <summary>
        /// The diagram control is the editor of its window while it is shown and has the keyboard
        /// (or its window is the active one).
        /// </summary>
        public bool IsActive()
        {
            return Visible && (ContainsFocus || (ParentForm != null && ParentForm.ContainsFocus));
        }

        /// <summary>
        /// The diagram is the outermost editor of its window; the field editors over it are deeper.
        /// </summary>
        public int GetNestingLevel()
        {
            return 0;
        }

        #endregion

        /// <summary>
        /// The control's sizes follow the screen's dpi: the diagram is drawn at its zoom times the
        /// dpi's scale (1 at 96 dpi).
        /// </summary>
        public void UpdateScale(int dpi)
        {
            scaleFactor = dpi / 96f;
            scaleZoom = zoom * scaleFactor;
            SetScrollbars();
            InvalidateCanvas();
        }

        /// <summary>
        /// The context toolbar of the selected element is made (none without a selection).
        /// </summary>
        private void ShowContextToolBar()
        {
            contextToolbar?.Dispose();
            contextToolbar = Selection.Element == null ? null : contextToolbarBuilder.BuildContextToolbar(Selection.Element);
            InvalidateCanvas();
        }

        /// <summary>
        /// Over the text editor the mouse is the text cursor, whatever the grip under it showed.
        /// </summary>
        private void ValueTextBox_MouseMove(object sender, MouseEventArgs e)
        {
            valueTextBox.Cursor = Cursors.IBeam;
        }
    }
}
