/*
 * Implements Enter as an undoable command. Execute deletes any selection, splits the line at the
 * selection start and places an empty selection at column 0 of the next line. Undo merges the
 * split line back, reinserts the deleted selection text and restores the old selection. Redo
 * restores that selection and runs Execute again.
 */
using GarreTix.Common.Commands;

namespace GarreTix.Controls.CodeEditorControl.Commands
{
    class InsertBreakLineCommand : Command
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

        public InsertBreakLineCommand(CodeEditor editor) : base(editor)
        {
        }

        public override Command Execute()
        {
            this.savedSelectionStart = Editor.SelectionStart;
            this.savedSelectionFrom = Editor.SelectionFrom;
            this.savedSelectionTo = Editor.SelectionTo;
            // Read before PerformDelete so Undo can put the replaced text back; it is recorded
            // even when the selection is empty.
            this.savedText = Editor.GetSelectedText();
            if (Editor.IsEmptySelection() == false)
            {
                Editor.PerformDelete();
            }
            Editor.BreakLineAt(Editor.SelectionStartRow, Editor.SelectionStartCol);
            // After the split, To moves to column 0 of the following line and From is set equal to
            // it, leaving an empty selection there.
            Editor.SelectionToCol = 0;
            Editor.SelectionToLine++;
            Editor.SelectionFromCol = Editor.SelectionToCol;
            Editor.SelectionFromLine = Editor.SelectionToLine;
            return this;
        }

        public override void Undo()
        {
            // Merging from the saved start line joins the two halves again, and the insert that
            // follows restores any selection text that Execute deleted.
            Editor.MergeTwoLinesFrom(this.savedSelectionStart.Line);
            Editor.SelectionTo = this.savedSelectionStart;
            Editor.SelectionFrom = this.savedSelectionStart;
            Editor.PerformInsert(this.savedText);
            Editor.SelectionTo = this.savedSelectionTo;
            Editor.SelectionFrom = this.savedSelectionFrom;
        }

        public override void Redo()
        {
            Editor.SelectionFrom = this.savedSelectionFrom;
            Editor.SelectionTo = this.savedSelectionTo;
            Execute();
        }
    }
}
