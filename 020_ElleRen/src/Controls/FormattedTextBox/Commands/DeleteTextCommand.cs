/*
 * Undoable deletion of a range from the editor's edited content. The range comes either from the
 * editor's current selection or from an explicit start and length, and it is captured at
 * construction along with the content object to edit. Execute asks the content to delete the
 * range. When the content reports a deletion, Execute keeps the removed text, the reported range
 * and the prior selection, then collapses the caret to the deletion start. When the result is
 * null, it clears that state so Undo and Redo do nothing.
 */
using ElleRen.Core.Commands;
using ElleRen.Core.TextRendering;
using ElleRen.Core.CommandProcessing;


namespace ElleRen.Controls.FormattedTextBox.Commands
{
    class DeleteTextCommand : Command, CommandCategories.INonProjectCommand
    {
        /// <summary>
        /// Holds the requested range at first; a successful Execute replaces it with the range the
        /// content reports as actually deleted.
        /// </summary>
        private int deleteStart;
        private int deleteLength;

        private int savedSelectionFrom;
        private int savedSelectionTo;
        
        private FormattedText savedText;
        private FormattedText targetText;

        private IFormattedTextEditor Target { get { return (IFormattedTextEditor)Parameter; } }

        public FormattedText TargetText { get { return targetText; } }

        public DeleteTextCommand(IFormattedTextEditor target)
            : base(target)
        {
            deleteStart = Target.SelectionStart;
            deleteLength = Target.SelectionLength;
            // The content object is fixed here, so later changes to which text the editor edits do
            // not redirect this command.
            targetText = Target.EditedContent;

        }
        public DeleteTextCommand(IFormattedTextEditor target, int start, int length)
            : base(target)
        {
            deleteStart = start;
            deleteLength = length;
            targetText = Target.EditedContent;
        }

        #region Overrides of Command

        public override Command Execute()
        {
            DeletedText deletedText = targetText.DeleteText(deleteStart, deleteLength);
            if (deletedText != null)
            {
                savedText = deletedText.Text;
                // Storing the reported range makes Undo reinsert at the real start and makes Redo
                // delete the same span again.
                deleteStart = deletedText.Start;
                deleteLength = deletedText.Length;
                savedSelectionFrom = Target.SelectionFrom;
                savedSelectionTo = Target.SelectionTo;
                Target.Selection.Set(deleteStart);
            }
            else
            {
                savedText = null;
                deleteStart = 0;
                deleteLength = 0;
            }

            return this;
        }

        public override void Undo()
        {
            // savedText is null when nothing was deleted, so there is nothing to put back.
            if (savedText != null)
            {
                targetText.InsertText(savedText, deleteStart);
                Target.Selection.Set(savedSelectionFrom, savedSelectionTo);
            }
        }
        public override void Redo()
        {
            if (savedText != null)
            {
                // Repeats the delete with the stored range, saving the text and selection again.
                Execute();
            }
        }

        #endregion

        
        #region Implementation of ILocalContextSpecific

        public ILocalContextEditor GetContextEditor(ApplicationCommandProcessor applicationContext)
        {
            return applicationContext.ContextTextEditor;
        }

        #endregion
    }
}
