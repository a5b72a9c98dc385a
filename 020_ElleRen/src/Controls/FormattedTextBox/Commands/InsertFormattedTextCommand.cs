/*
 * Undoable replacement of the editor's selection with a piece of formatted text. Construction
 * records the selection endpoints and the edited content. Execute saves the selected span, deletes
 * it, inserts insertedText at the selection start and puts the caret after it. Undo removes
 * insertedText.Length characters at that start, reinserts the saved span and restores the original
 * selection. Redo runs Execute again.
 */
using System;
using System.Linq;
using ElleRen.Core.Commands;
using ElleRen.Core.TextRendering;
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Controls.FormattedTextBox.Commands
{
    class InsertFormattedTextCommand : Command, CommandCategories.INonProjectCommand
    {
        private int savedSelectionFrom;
        private int savedSelectionTo;
        private FormattedText savedText;
        private FormattedText targetText;
        private FormattedText insertedText;
		
		#region Public Accessors

        private IFormattedTextEditor Target { get { return (IFormattedTextEditor)Parameter; } }

        public FormattedText TargetText { get { return targetText; } }

        /// <summary>
        /// Undo removes as many characters as this text's current Length, so the value must match
        /// what Execute inserted.
        /// </summary>
        public FormattedText InsertedText
        {
            get { return insertedText; }
            set { insertedText = value; }
        }
        public int SavedSelectionFrom { get { return savedSelectionFrom; } }
        public int SavedSelectionTo { get { return savedSelectionTo; } }

        public int SavedSelectionStart { get { return Math.Min(savedSelectionFrom, savedSelectionTo); } }
        public int SavedSelectionLength { get { return Math.Abs(savedSelectionTo - savedSelectionFrom); } }
	
		#endregion

		public InsertFormattedTextCommand(IFormattedTextEditor target, FormattedText insertedText)
            : base(target)
        {
            savedSelectionFrom = Target.SelectionFrom;
            savedSelectionTo = Target.SelectionTo;

            targetText = Target.EditedContent;

            this.insertedText = insertedText;
        }
        #region Overrides of Command

        public override Command Execute()
        {
            // The span is saved before deletion so Undo can restore it.
            savedText = targetText.Substring(SavedSelectionStart, SavedSelectionLength);
            targetText.DeleteText(SavedSelectionStart, SavedSelectionLength);
            targetText.InsertText(insertedText, SavedSelectionStart);
            // The caret lands after the insertion; for example, selection 4..9 replaced by 3
            // characters puts it at 7.
            Target.Selection.Set(SavedSelectionStart + insertedText.Length);

            return this;
        }

        public override void Undo()
        {
            // Removes exactly the inserted length, starting where Execute inserted.
            targetText.DeleteText(SavedSelectionStart, insertedText.Length);
            targetText.InsertText(savedText, SavedSelectionStart);
            Target.Selection.Set(savedSelectionFrom, savedSelectionTo);
        }
        public override void Redo()
        {
            Execute();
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
