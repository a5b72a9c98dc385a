/*
 * Two undoable commands that replace the editor's selection with new content. InsertMarkedText
 * inserts a string together with an inline object and a MarkedType through the content's
 * InsertMarkedText and keeps the returned TextPart in Result. InsertObjectCommand inserts a single
 * inline object. Both record the selection endpoints and the edited content at construction.
 * Execute saves and deletes the selected span, inserts at the selection start and moves the caret
 * past the insertion. Undo deletes the inserted length at that start, reinserts the saved span and
 * restores the original selection, and Redo reruns Execute.
 */
using System;
using System.Linq;
using ElleRen.Core.Commands;
using ElleRen.Core.TextRendering;
using ElleRen.Core.CommandProcessing;

using ElleRen.Controls.FormattedTextBox.Commands;

namespace ElleRen.Controls.FormattedTextBox.Commands
{
    class InsertMarkedText : Command, CommandCategories.INonProjectCommand
    {
		#region Public Accessors

        private IFormattedTextEditor Target { get { return (IFormattedTextEditor)Parameter; } }

        public FormattedText TargetText { get { return targetText; } }
        public int SavedSelectionFrom { get { return savedSelectionFrom; } }
        public int SavedSelectionTo { get { return savedSelectionTo; } }

        /// <summary>
        /// From and To may be reversed; Min and Abs give the same range either way, for example, 12
        /// and 10 give start 10 and length 2.
        /// </summary>
        public int SavedSelectionStart { get { return Math.Min(savedSelectionFrom, savedSelectionTo); } }
        public int SavedSelectionLength { get { return Math.Abs(savedSelectionTo - savedSelectionFrom); } }
        /// <summary>
        /// Filled by Execute with the part returned by the content's InsertMarkedText; it is also
        /// publicly settable.
        /// </summary>
        public TextPart Result { get { return result; } set { result = value; } }
        public MarkedType Type { get { return type; } }
		
		#endregion
		
		// Private Fields
        private FormattedText savedText;
        private FormattedText targetText;
        private string insertedText;
        private InlineObject inlineObject;
        private int savedSelectionFrom;
        private int savedSelectionTo;
        TextPart result;
        MarkedType type;

		public InsertMarkedText(IFormattedTextEditor target, string insertedText, InlineObject inlineObject, MarkedType type)
            : base(target)
        {
            savedSelectionFrom = Target.SelectionFrom;
            savedSelectionTo = Target.SelectionTo;

            targetText = Target.EditedContent;
            this.insertedText = insertedText;
            this.inlineObject = inlineObject;
            this.type = type;
        }
        #region Overrides of Command

        public override Command Execute()
        {

            savedText = targetText.Substring(SavedSelectionStart, SavedSelectionLength);
            targetText.DeleteText(SavedSelectionStart, SavedSelectionLength);

            // Result is replaced on every Execute, including Redo, so it refers to the part from
            // the latest insertion.
            result = targetText.InsertMarkedText(insertedText, inlineObject, SavedSelectionStart, type);

            // The caret offset uses only the string's length; for example, selection 10..12 and a
            // 5-character string give caret 15.
            Target.Selection.Set(SavedSelectionStart + insertedText.Length);

            return this;
        }

        public override void Undo()
        {
            // Removes insertedText.Length characters, the same span Execute advanced the caret
            // over.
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

    
    /// <summary>
    /// Replaces the selection with one inline object, which takes up a single position in the text.
    /// </summary>
    class InsertObjectCommand : Command, CommandCategories.INonProjectCommand
    {
        private FormattedText savedText;
        private FormattedText targetText;
        private int savedSelectionFrom;
        private int savedSelectionTo;

        private InlineObject inlineObject;

		#region Public Accessors
		
        private IFormattedTextEditor Target { get { return (IFormattedTextEditor)Parameter; } }

        public FormattedText TargetText { get { return targetText; } }
        public InlineObject InlineObject { get { return inlineObject; } }
        public int SavedSelectionFrom { get { return savedSelectionFrom; } }
        public int SavedSelectionTo { get { return savedSelectionTo; } }

        public int SavedSelectionStart { get { return Math.Min(savedSelectionFrom, savedSelectionTo); } }
        public int SavedSelectionLength { get { return Math.Abs(savedSelectionTo - savedSelectionFrom); } }
		#endregion
		
		public InsertObjectCommand(IFormattedTextEditor target, InlineObject inlineObject)
            : base(target)
        {
            // The object is kept for Execute and exposed through InlineObject.
            this.inlineObject = inlineObject;
            savedSelectionFrom = Target.SelectionFrom;
            savedSelectionTo = Target.SelectionTo;

            targetText = Target.EditedContent;


        }
        #region Overrides of Command

        public override Command Execute()
        {
            savedText = targetText.Substring(SavedSelectionStart, SavedSelectionLength);
            targetText.DeleteText(SavedSelectionStart, SavedSelectionLength);
            targetText.InsertObject(inlineObject, SavedSelectionStart);
            // The object counts as one position, so the caret goes just past it; for example,
            // selection 6..9 gives caret 7.
            Target.Selection.Set(SavedSelectionStart + 1);

            return this;
        }

        public override void Undo()
        {
            // Removes the single position the object took at the selection start before restoring
            // the saved span.
            targetText.DeleteText(SavedSelectionStart, 1);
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
