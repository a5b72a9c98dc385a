/*
 * Undoable deletion of a range from the editor's edited content, taken either from the live
 * selection or from an explicit start and length. Execute lets DeleteText report what it actually
 * removed and adopts that range, the removed text and any merged paragraph definition, then
 * collapses the caret. Undo first restores a paragraph break with its definition, then the text.
 * Redo reruns Execute only if something was deleted.
 */
using System.Linq;
using GarreTix.Common.Commands;
using GarreTix.Common.TextRendering;

namespace GarreTix.Controls.FormattedTextBox.Commands
{
    public class DeleteTextCommand : Command, ITextEditorCommand, INonProjectCommand
    {
        private FormattedText targetText;
        private int deleteStart;
        private int deleteLength;
        /// <summary>
        /// Set when the deletion joined two paragraphs. Undo uses it to split them again and give
        /// back the second paragraph's definition.
        /// </summary>
        private ParagraphDefinition deletedMergedParagraphDefinition;
        private int savedSelectionFrom;
        private int savedSelectionTo;
        private FormattedText savedText;

        private IFormattedTextEditor Target => (IFormattedTextEditor)Parameter;
        public FormattedText TargetText => targetText;

        public DeleteTextCommand(IFormattedTextEditor target) : base(target)
        {
            // The range is read from the selection when the command is built, not when it runs.
            deleteStart = Target.SelectionStart;
            deleteLength = Target.SelectionLength;
            targetText = Target.EditedContent;
        }
        public DeleteTextCommand(IFormattedTextEditor target, int start, int length) : base(target)
        {
            deleteStart = start;
            deleteLength = length;
            targetText = Target.EditedContent;
        }

        public override Command Execute()
        {
            var deleted = targetText.DeleteText(deleteStart, deleteLength);
            if (deleted != null)
            {
                savedText = deleted.Text;
                // The reported range replaces the requested one, so Undo and Redo work on what
                // DeleteText really removed.
                deleteStart = deleted.Start;
                deleteLength = deleted.Length;
                deletedMergedParagraphDefinition = deleted.DeletedMergedParagraphDefinition;
                // Selection ends are saved here, at run time rather than at construction, for Undo
                // to restore.
                savedSelectionFrom = Target.SelectionFrom;
                savedSelectionTo = Target.SelectionTo;
                Target.Selection.Set(deleteStart);
            }
            else
            {
                // Nothing was removed. The null text and zero range make Undo skip the reinsert
                // and make Redo do nothing.
                savedText = null;
                deleteStart = 0;
                deleteLength = 0;
            }
            return this;
        }

        public override void Undo()
        {
            if (deletedMergedParagraphDefinition != null)
            {
                targetText.InsertText(FormattedText.NewLine, deleteStart);
                // The paragraph starting just after the reinserted break receives the saved
                // definition.
                targetText.GetParagraphs(deleteStart + 1, deleteLength).FirstOrDefault().Definition = deletedMergedParagraphDefinition;
            }
            if (savedText != null)
            {
                // Text that is exactly a newline is not inserted again. In that case a paragraph
                // break comes back only through the merged-definition step above.
                if (savedText.Text != FormattedText.NewLine)
                {
                    targetText.InsertText(savedText, deleteStart);
                }
                Target.Selection.Set(savedSelectionFrom, savedSelectionTo);
            }
        }

        public override void Redo()
        {
            if (savedText != null)
            {
                Execute();
            }
        }
    }
}
