/*
 * Implements typing or pasting as an undoable command that replaces the current selection. Execute
 * records the old selection and the selected text, inserts textToInsert through PerformInsert, and
 * records where the inserted text ends. The public properties expose those saved positions to
 * callers. Undo deletes the inserted range, reinserts the replaced text at the same start and
 * restores the old selection. Redo restores that selection and runs Execute again, which records
 * everything anew.
 */
using GarreTix.Common.Commands;

namespace GarreTix.Controls.CodeEditorControl.Commands
{
    class InsertTextCommand : Command
    {
        private string textToInsert;
        /// <summary>
        /// The public setter lets the text change after construction; a later Execute or Redo
        /// inserts the new value.
        /// </summary>
        public string TextToInsert
        {
            get
            {
                return textToInsert;
            }
            set
            {
                textToInsert = value;
            }
        }

        private TextPosition savedSelectionFrom;
        public TextPosition SavedSelectionFrom
        {
            get
            {
                return savedSelectionFrom;
            }
            private set
            {
                savedSelectionFrom = value;
            }
        }

        private TextPosition savedSelectionTo;
        public TextPosition SavedSelectionTo
        {
            get
            {
                return savedSelectionTo;
            }
            private set
            {
                savedSelectionTo = value;
            }
        }

        private TextPosition insertedTextStart;
        public TextPosition InsertedTextStart
        {
            get
            {
                return insertedTextStart;
            }
            private set
            {
                insertedTextStart = value;
            }
        }

        /// <summary>
        /// Unlike the other saved positions, this one has a public setter, so a caller can change
        /// the range that Undo deletes.
        /// </summary>
        private TextPosition insertedTextEnd;
        public TextPosition InsertedTextEnd
        {
            get
            {
                return insertedTextEnd;
            }
            set
            {
                insertedTextEnd = value;
            }
        }

        private string savedText;

        private CodeEditor Editor
        {
            get
            {
                return ((CodeEditor)this.Parameter);
            }
        }

        public InsertTextCommand(CodeEditor editor, string textToInsert) : base(editor)
        {
            this.textToInsert = textToInsert;
        }

        public override Command Execute()
        {
            this.savedSelectionFrom = Editor.SelectionFrom;
            this.savedSelectionTo = Editor.SelectionTo;
            // The inserted text begins at the selection start taken before the insert. The
            // replaced text is saved as well so Undo can restore it.
            this.insertedTextStart = Editor.SelectionStart;
            this.savedText = Editor.GetSelectedText();
            // Null or empty text skips the insert; the end position is still read from the editor
            // afterwards.
            if (string.IsNullOrEmpty(this.textToInsert) == false)
            {
                Editor.PerformInsert(this.textToInsert);
            }
            // Read after the insert, so insertedTextStart and insertedTextEnd bound what Execute
            // changed.
            this.insertedTextEnd = Editor.SelectionEnd;
            return this;
        }

        public override void Undo()
        {
            // Equal start and end mean nothing was inserted, so the delete is skipped.
            if (this.insertedTextStart != this.insertedTextEnd)
            {
                Editor.SelectionFrom = this.insertedTextStart;
                Editor.SelectionTo = this.insertedTextEnd;
                Editor.PerformDelete();
            }
            // The replaced text goes back at the insert start with an empty selection, then the
            // original selection is restored.
            if (string.IsNullOrEmpty(this.savedText) == false)
            {
                Editor.SelectionFrom = this.insertedTextStart;
                Editor.SelectionTo = this.insertedTextStart;
                Editor.PerformInsert(this.savedText);
            }
            Editor.SelectionFrom = this.savedSelectionFrom;
            Editor.SelectionTo = this.savedSelectionTo;
        }

        public override void Redo()
        {
            Editor.SelectionFrom = this.savedSelectionFrom;
            Editor.SelectionTo = this.savedSelectionTo;
            Execute();
        }
    }
}
