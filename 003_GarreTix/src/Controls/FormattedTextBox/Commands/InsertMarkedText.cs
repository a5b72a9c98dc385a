/*
 * Undoable command that replaces the editor's selection with a plain string, inserted as marked
 * text of a given MarkedType and linked to an inline object. Selection ends and edited content are
 * captured at construction. Execute saves and deletes the selected span, inserts the string at its
 * start and places the caret after it, keeping the TextPart the insert returns in Result. Undo
 * removes the string's length and restores the saved span and selection. Redo repeats Execute.
 */
using System;
using GarreTix.Common.Commands;
using GarreTix.Common.TextRendering;

namespace GarreTix.Controls.FormattedTextBox.Commands
{
    public class InsertMarkedText : Command, ITextEditorCommand, INonProjectCommand
    {
        private FormattedText targetText;
        private string insertedText;
        private InlineObject inlineObject;
        private int savedSelectionFrom;
        private int savedSelectionTo;
        /// <summary>
        /// TextPart returned by the latest InsertMarkedText call. It is rewritten on each Execute,
        /// including the one inside Redo.
        /// </summary>
        private TextPart result;
        private MarkedType type;
        private FormattedText savedText;

        private IFormattedTextEditor Target => (IFormattedTextEditor)Parameter;
        public FormattedText TargetText => targetText;
        public int SavedSelectionFrom => savedSelectionFrom;
        public int SavedSelectionTo => savedSelectionTo;
        public int SavedSelectionStart => Math.Min(savedSelectionFrom, savedSelectionTo);
        public int SavedSelectionLength => Math.Abs(savedSelectionTo - savedSelectionFrom);
        public TextPart Result
        {
            get { return result; }
            set { result = value; }
        }
        public MarkedType Type => type;

        public InsertMarkedText(IFormattedTextEditor target, string insertedText,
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
            savedText = targetText.Substring(SavedSelectionStart, SavedSelectionLength);
            
            targetText.DeleteText(SavedSelectionStart, SavedSelectionLength);
            // The MarkedType is passed to the insert, and the part it returns becomes Result.
            result = targetText.InsertMarkedText(insertedText, inlineObject, SavedSelectionStart, type);

            // The caret position counts the string's characters: start 2 plus a 3-character string
            // gives 5.
            Target.Selection.Set(SavedSelectionStart + insertedText.Length);

            return this;
        }

        public override void Undo()
        {
            // The string's Length is taken as the span to remove, so Undo assumes the marked text
            // occupies one position per character.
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
