/*
 * Undoable command that replaces the editor's selection with an inline object. A TableObject gets
 * a FormattedText.NewLine inserted in front of it. insertedLength counts the newline plus one
 * position for the object, so Undo removes exactly what Execute added before restoring the saved
 * span and selection. Redo repeats Execute.
 */
using System;
using GarreTix.Common.Commands;
using GarreTix.Common.TextRendering;
using GarreTix.Common.TextRendering.Objects;

namespace GarreTix.Controls.FormattedTextBox.Commands
{
    public class InsertObjectCommand : Command, ITextEditorCommand, INonProjectCommand
    {
        private FormattedText targetText;
        private InlineObject inlineObject;
        private int savedSelectionFrom;
        private int savedSelectionTo;
        /// <summary>
        /// Positions Execute added: 1 for the object, plus the newline's length when the object is
        /// a table.
        /// </summary>
        private int insertedLength;
        private FormattedText savedText;

        private IFormattedTextEditor Target => (IFormattedTextEditor)Parameter;
        public FormattedText TargetText => targetText;
        public InlineObject InlineObject => inlineObject;
        public int SavedSelectionFrom => savedSelectionFrom;
        public int SavedSelectionTo => savedSelectionTo;
        public int SavedSelectionStart => Math.Min(savedSelectionFrom, savedSelectionTo);
        public int SavedSelectionLength => Math.Abs(savedSelectionTo - savedSelectionFrom);

        public InsertObjectCommand(IFormattedTextEditor target, InlineObject inlineObject) : base(target)
        {
            this.inlineObject = inlineObject;
            savedSelectionFrom = Target.SelectionFrom;
            savedSelectionTo = Target.SelectionTo;
            targetText = Target.EditedContent;
        }

        public override Command Execute()
        {
            // Taken before the deletion so Undo can restore the replaced span.
            savedText = targetText.Substring(SavedSelectionStart, SavedSelectionLength);

            targetText.DeleteText(SavedSelectionStart, SavedSelectionLength);

            insertedLength = 0;
            // For a table the newline goes at the span start and the object goes right after it.
            if (inlineObject is TableObject)
            {
                targetText.InsertText(FormattedText.NewLine, SavedSelectionStart);
                insertedLength += FormattedText.NewLine.Length;
            }
            targetText.InsertObject(inlineObject, SavedSelectionStart + insertedLength);
            // The object itself takes one position in the text.
            insertedLength++;

            // The caret moves to start + 1 in both cases, not to start + insertedLength.
            Target.Selection.Set(SavedSelectionStart + 1);

            return this;
        }
        public override void Undo()
        {
            // Inserting a table at 5 with a newline of length n removes n + 1 positions starting
            // at 5.
            targetText.DeleteText(SavedSelectionStart, insertedLength);
            targetText.InsertText(savedText, SavedSelectionStart);
            Target.Selection.Set(savedSelectionFrom, savedSelectionTo);
        }

        public override void Redo()
        {
            Execute();
        }
    }
}
