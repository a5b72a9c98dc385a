/*
 * Undoable replacement of the editor's selection with a plain string. Construction records the
 * string, the selection endpoints and the edited content. Execute saves and deletes the selected
 * span, inserts the string at the selection start and puts the caret after it. Undo deletes the
 * string's length at that start, reinserts the saved span and restores the original selection, and
 * Redo reruns Execute.
 */
using System;
using System.Linq;
using ElleRen.Core.Commands;
using ElleRen.Core.TextRendering;
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Controls.FormattedTextBox.Commands
{
    class InsertTextCommand : Command, CommandCategories.INonProjectCommand
    {
        private string insertedText;
        private int savedSelectionFrom;
        private int savedSelectionTo;
        private FormattedText savedText;
        private FormattedText targetText;
		
		#region Public Accessors
		
        private IFormattedTextEditor Target { get { return (IFormattedTextEditor)Parameter; } }

        public FormattedText TargetText { get { return targetText; } }

        /// <summary>
        /// Settable after construction; Undo deletes as many characters as this string currently
        /// has, so it must equal what Execute inserted.
        /// </summary>
        public string InsertedText
        {
            get { return insertedText; }
            set { insertedText = value; }
        }
        public int SavedSelectionFrom { get { return savedSelectionFrom; } }
        public int SavedSelectionTo { get { return savedSelectionTo; } }

        public int SavedSelectionStart { get { return Math.Min(savedSelectionFrom, savedSelectionTo); } }
        public int SavedSelectionLength { get { return Math.Abs(savedSelectionTo - savedSelectionFrom); } }
	
		#endregion
		
		public InsertTextCommand(IFormattedTextEditor target, string insertedText)
            : base(target)
        {
            this.insertedText = insertedText;
            savedSelectionFrom = Target.SelectionFrom;
            savedSelectionTo = Target.SelectionTo;

            targetText = Target.EditedContent;


        }
        #region Overrides of Command

        public override Command Execute()
        {
            // The span is saved before deletion so Undo can restore it.
            savedText = targetText.Substring(SavedSelectionStart, SavedSelectionLength);
            targetText.DeleteText(SavedSelectionStart, SavedSelectionLength);
            targetText.InsertText(insertedText, SavedSelectionStart);
            // The caret lands after the typed text; for example, selection 2..5 replaced by "ab"
            // gives caret 4.
            Target.Selection.Set(SavedSelectionStart + insertedText.Length);

            return this;
        }

        public override void Undo()
        {
            // The inserted string sits at the selection start, so deleting its length there
            // removes exactly it.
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
