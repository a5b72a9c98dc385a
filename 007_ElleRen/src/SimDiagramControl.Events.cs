using System;
using System.Collections.Generic;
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
        /// OnlyIfBigger they only grow), in one undoable command.
        /// </summary>
        private void AutoSizeElements(List<Core.Projecting.IConcreteDiagramElement> elements)
        {
            var type = Core.DiagramItems.DefaultElementSettings.GlobalDefault.AutoSizeType;
            if (type == Core.Layouts.Sizing.AutoSizeType.None || elements == null || elements.Count == 0 || Project == null)
                return;
            Project.Execute(new Core.Commands.AutoSizeCommand(elements, type == Core.Layouts.Sizing.AutoSizeType.OnlyIfBigger));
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
