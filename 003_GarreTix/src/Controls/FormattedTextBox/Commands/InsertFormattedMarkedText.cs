/*
 * Undoable command that replaces the editor's selection with a FormattedText, inserted as marked
 * text tied to an inline object. The selection ends and edited content are captured when the
 * command is built. Execute saves the selected span, deletes it, inserts the new text at the span
 * start and puts the caret after it. Undo deletes exactly the inserted length, then restores the
 * saved span and selection. Redo repeats Execute.
 */
using System;
using GarreTix.Common.Commands;
using GarreTix.Common.TextRendering;

namespace GarreTix.Controls.FormattedTextBox.Commands
{
    public class InsertFormattedMarkedText : Command, ITextEditorCommand, INonProjectCommand
    {
        private FormattedText targetText;
        private FormattedText insertedText;
        private InlineObject inlineObject;
        private int savedSelectionFrom;
        private int savedSelectionTo;
        private MarkedType type;
        private FormattedText savedText;

        private IFormattedTextEditor Target => (IFormattedTextEditor)Parameter;
        public FormattedText TargetText => targetText;
        public int SavedSelectionFrom => savedSelectionFrom;
        public int SavedSelectionTo => savedSelectionTo;
        public int SavedSelectionStart => Math.Min(savedSelectionFrom, savedSelectionTo);
        public int SavedSelectionLength => Math.Abs(savedSelectionTo - savedSelectionFrom);
        public MarkedType Type => type;

        public InsertFormattedMarkedText(IFormattedTextEditor target, FormattedText insertedText,
            InlineObject inlineObject, MarkedType type) : base(target)
        {
            savedSelectionFrom = Target.SelectionFrom;
            savedSelectionTo = Target.SelectionTo;
            targetText = Target.EditedContent;
            this.insertedText = insertedText;
            this.inlineObject = inlineObject;
            this.type = type;
        }

        public override Command Execute()
        {
            // Saved before the deletion, so Undo can put the replaced text back.
            savedText = targetText.Substring(SavedSelectionStart, SavedSelectionLength);

            targetText.DeleteText(SavedSelectionStart, SavedSelectionLength);
            targetText.InsertMarkedText(insertedText, inlineObject, SavedSelectionStart);

            // Selection from 9 to 2 with a 4-character insert: span 2..9 (length 7) is removed,
            // the text goes in at 2, and the caret lands at 6.
            Target.Selection.Set(SavedSelectionStart + insertedText.Length);

            return this;
        }

        public override void Undo()
        {
            // Removes only the inserted characters. The saved span then takes their place at the
            // same start.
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
