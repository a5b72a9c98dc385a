/*
 * Undoable command that replaces the editor's selection with a FormattedText. The selection and
 * edited content are captured at construction. Execute stores the selected span, deletes it,
 * inserts the text at the span start and moves the caret to its end. Undo removes the inserted
 * length, reinserts the saved span and restores the selection. Redo repeats Execute.
 */
using System;
using GarreTix.Common.Commands;
using GarreTix.Common.TextRendering;

namespace GarreTix.Controls.FormattedTextBox.Commands
{
    public class InsertFormattedTextCommand : Command, ITextEditorCommand, INonProjectCommand
    {
        private FormattedText targetText;
        private FormattedText insertedText;
        private int savedSelectionFrom;
        private int savedSelectionTo;
        private FormattedText savedText;

        private IFormattedTextEditor Target => (IFormattedTextEditor)Parameter;
        public FormattedText TargetText => targetText;
        /// <summary>
        /// Settable after construction. Execute and Undo both read the current value, so replacing
        /// it changes what is inserted and how many characters Undo removes.
        /// </summary>
        public FormattedText InsertedText
        {
            get { return insertedText; }
            set { insertedText = value; }
        }
        public int SavedSelectionFrom => savedSelectionFrom;
        public int SavedSelectionTo => savedSelectionTo;
        public int SavedSelectionStart => Math.Min(savedSelectionFrom, savedSelectionTo);
        public int SavedSelectionLength => Math.Abs(savedSelectionTo - savedSelectionFrom);

        public InsertFormattedTextCommand(IFormattedTextEditor target, FormattedText insertedText) : base(target)
        {
            savedSelectionFrom = Target.SelectionFrom;
            savedSelectionTo = Target.SelectionTo;
            targetText = Target.EditedContent;
            this.insertedText = insertedText;
        }

        public override Command Execute()
        {
            // Taken before the deletion so Undo has the replaced span to put back.
            savedText = targetText.Substring(SavedSelectionStart, SavedSelectionLength);

            targetText.DeleteText(SavedSelectionStart, SavedSelectionLength);
            targetText.InsertText(insertedText, SavedSelectionStart);

            // From 3 and To 8 with a 5-character insert: 5 characters are removed, the new text
            // starts at 3, and the caret ends at 8.
            Target.Selection.Set(SavedSelectionStart + insertedText.Length);

            return this;
        }
        public override void Undo()
        {
            // Reverses Execute's two edits in the opposite order. First the inserted text goes,
            // then the saved span returns at the same start.
            targetText.DeleteText(SavedSelectionStart, insertedText.Length);
            targetText.InsertText(savedText, SavedSelectionStart);
            Target.Selection.Set(savedSelectionFrom, savedSelectionTo);
        }

        public override void Redo()
        {
            Execute();
        }
    }
}
