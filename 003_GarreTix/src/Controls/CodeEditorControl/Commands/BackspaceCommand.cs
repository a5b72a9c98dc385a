/*
 * Implements the backspace edit as an undoable command over a CodeEditor. Execute records the
 * selection and the text about to be removed, then deletes either the selection or the text just
 * before the caret. Undo reinserts that saved text at the deletion point and restores the old
 * selection. Redo puts that selection back before running Execute again, so each pass reads the
 * editor state afresh.
 */
using System;

using GarreTix.Common.Commands;

namespace GarreTix.Controls.CodeEditorControl.Commands
{
    class BackspaceCommand : Command
    {
        private TextPosition savedDeletedTextPosition;
        private TextPosition savedSelectionBeforeFrom;
        private TextPosition savedSelectionBeforeTo;
        private string savedText;

        private CodeEditor Editor
        {
            get
            {
                return ((CodeEditor)this.Parameter);
            }
        }

        public BackspaceCommand(CodeEditor editor) : base(editor)
        {
        }

        public override Command Execute()
        {
            // Saved before any change so Undo and Redo can put the original selection back
            // exactly.
            this.savedSelectionBeforeFrom = Editor.SelectionFrom;
            this.savedSelectionBeforeTo = Editor.SelectionTo;
            this.savedDeletedTextPosition = Editor.SelectionStart;
            if (Editor.IsEmptySelection())
            {
                // With no selection, one step back from the caret gives the start of the deleted
                // text; when that column is 0 the saved text is Environment.NewLine rather than a
                // substring.
                this.savedDeletedTextPosition = Editor.ApplyStep(this.savedDeletedTextPosition, -1);
                if (this.savedDeletedTextPosition.Column == 0)
                {
                    this.savedText = Environment.NewLine;
                }
                else
                {
                    this.savedText = Editor.SubString(this.savedDeletedTextPosition, Editor.SelectionStart);
                }
            }
            else
            {
                this.savedText = Editor.GetSelectedText();
            }
            if (!Editor.IsEmptySelection())
            {
                Editor.DeleteRange();
            }
            else if (Editor.SelectionStart.Line > 0 || Editor.SelectionStart.Column > 0)
            {
                Editor.Delete(this.savedDeletedTextPosition, Editor.SelectionStart);
                // The caret collapses onto the start of the removed text.
                Editor.SelectionTo = this.savedDeletedTextPosition;
                Editor.SelectionFrom = this.savedDeletedTextPosition;
            }
            return this;
        }

        public override void Undo()
        {
            // Collapsing the selection at the deletion point makes PerformInsert put the text back
            // where it was removed, before the old selection is restored.
            Editor.SelectionTo = (this.savedDeletedTextPosition);
            Editor.SelectionFrom = (this.savedDeletedTextPosition);
            Editor.PerformInsert(this.savedText);
            Editor.SelectionFrom = (this.savedSelectionBeforeFrom);
            Editor.SelectionTo = (this.savedSelectionBeforeTo);
        }

        public override void Redo()
        {
            // Restoring the pre-command selection first lets Execute see the same state it saw the
            // first time.
            Editor.SelectionFrom = (this.savedSelectionBeforeFrom);
            Editor.SelectionTo = (this.savedSelectionBeforeTo);
            Execute();
        }
    }
}
