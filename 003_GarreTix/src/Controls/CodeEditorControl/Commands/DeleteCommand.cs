/*
 * Implements forward delete as an undoable command. Execute saves the selection and the text that
 * PerformDelete will remove. Undo inserts that text back at the saved start and reselects the
 * original range. Redo restores the range and calls PerformDelete again.
 */
using System;

using GarreTix.Common.Commands;

namespace GarreTix.Controls.CodeEditorControl.Commands
{
    class DeleteCommand : Command
    {
        private TextPosition savedSelectionStart;
        private TextPosition savedSelectionFrom;
        private TextPosition savedSelectionTo;
        private string savedText;

        private CodeEditor Editor
        {
            get
            {
                return ((CodeEditor)this.Parameter);
            }
        }

        public DeleteCommand(CodeEditor editor) : base(editor)
        {
        }

        public override Command Execute()
        {
            this.savedSelectionStart = Editor.SelectionStart;
            this.savedSelectionFrom = Editor.SelectionFrom;
            this.savedSelectionTo = Editor.SelectionTo;
            if (Editor.IsEmptySelection())
            {
                // With no selection, a caret at the end of its line means the saved text is a line
                // break; otherwise it is the one character after the caret.
                if (this.savedSelectionStart.Column == Editor.Lines[this.savedSelectionStart.Line].Length)
                {
                    this.savedText = Environment.NewLine;
                }
                else
                {
                    this.savedText = Editor.SubString(this.savedSelectionStart, this.savedSelectionStart.AddColumns(1));
                }
            }
            else
            {
                this.savedText = Editor.GetSelectedText();
            }
            Editor.PerformDelete();
            return this;
        }

        public override void Undo()
        {
            // Collapsing onto the saved start makes the text reappear where it was removed.
            Editor.SelectionTo = this.savedSelectionStart;
            Editor.SelectionFrom = this.savedSelectionStart;
            Editor.PerformInsert(this.savedText);
            Editor.SelectionTo = this.savedSelectionTo;
            Editor.SelectionFrom = this.savedSelectionFrom;
        }

        public override void Redo()
        {
            // Redo calls PerformDelete directly rather than Execute, so savedText is not recorded
            // again.
            Editor.SelectionTo = this.savedSelectionTo;
            Editor.SelectionFrom = this.savedSelectionFrom;
            Editor.PerformDelete();
        }
    }
}
