/*
 * Base class for undoable formatting of the editor's selected range. The constructor snapshots the
 * selection endpoints, the selected inline object, the nested selection and the edited content.
 * Execute copies the selected span, lets the subclass's AppyFormat change the content in place,
 * and invalidates the canvas. Undo replaces the span with the copy and restores the saved
 * selection, first pointing the selection back at the saved content if the editor now targets
 * another text. Redo does the same repointing before running Execute again, so subclasses always
 * work on the originally saved range.
 */
using System;
using System.Linq;
using ElleRen.Core.Commands;
using ElleRen.Core.TextRendering;
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Controls.FormattedTextBox.Commands
{
    abstract class FormatCommand : Command, CommandCategories.INonProjectCommand
    {
        private int savedSelectionFrom;
        private int savedSelectionTo;
        private FormattedText savedText;
        private FormattedText targetText;

        private InlineObject savedSelectedObject;
        private NestedSelection savedNestedSelection;

        private IFormattedTextEditor Target { get { return (IFormattedTextEditor)Parameter; } }

        public FormattedText TargetText { get { return targetText; } }
        public int SavedSelectionFrom { get { return savedSelectionFrom; } }
        public int SavedSelectionTo { get { return savedSelectionTo; } }

        /// <summary>
        /// From and To may come in either order; for example, From 8 and To 3 give start 3 and
        /// length 5.
        /// </summary>
        public int SavedSelectionStart { get { return Math.Min(savedSelectionFrom, savedSelectionTo); } }
        public int SavedSelectionLength { get { return Math.Abs(savedSelectionTo - savedSelectionFrom); } }

        public InlineObject SavedSelectedObject { get { return savedSelectedObject; } }
        public NestedSelection SavedNestedSelection { get { return savedNestedSelection; } }

        public FormatCommand(IFormattedTextEditor target)
            : base(target)
        {
            savedSelectionFrom = Target.SelectionFrom;
            savedSelectionTo = Target.SelectionTo;
            savedNestedSelection = Target.Selection.NestedSelection;
            savedSelectedObject = Target.Selection.SelectedObject;
            targetText = Target.EditedContent;
        }

        #region Implementation of Command

        public override Command Execute()
        {
            // The copy is taken before AppyFormat runs, so Undo has the unformatted span to put
            // back.
            savedText = FormattedText.Copy(targetText.Substring(SavedSelectionStart, SavedSelectionLength));

            AppyFormat(targetText);

            Target.InvalidateCanvas();

            return this;
        }

        public override void Undo()
        {
            targetText.DeleteText(SavedSelectionStart, SavedSelectionLength);
            targetText.InsertText(savedText, SavedSelectionStart);


            // Undo may run while the selection addresses a different text; it must address
            // targetText before positions are restored.
            if (Target.Selection.Target != targetText)

            {
                // The editor's main content reuses the editor's own renderer; any other text gets
                // a new TextRenderer built for it.
                if (targetText == Target.Content)
                {
                    Target.Selection.ChangeTarget(targetText, Target.Renderer);
                }
                else
                {
                    Target.Selection.ChangeTarget(targetText, new TextRenderer(targetText));
                }
            }

            Target.Selection.Set(savedSelectedObject, savedNestedSelection, savedSelectionFrom, savedSelectionTo);


            

        }

        public override void Redo()
        {
            if (Target.Selection.Target != targetText)
            {
                if (targetText == Target.Content)
                {
                    Target.Selection.ChangeTarget(targetText, Target.Renderer);
                }
                else
                {
                    Target.Selection.ChangeTarget(targetText, new TextRenderer(targetText));
                }
            }

            // Execute reads the range from the saved fields, not from the selection; setting the
            // selection here restores what the user had selected.
            Target.Selection.Set(savedSelectedObject, savedNestedSelection, savedSelectionFrom, savedSelectionTo);
            Execute();
        }

        #endregion

        /// <summary>
        /// Subclasses format SavedSelectionStart and SavedSelectionLength in the given content.
        /// Execute calls this on both the first run and on Redo.
        /// </summary>
        protected abstract void AppyFormat(FormattedText content);


        #region Implementation of ILocalContextSpecific

        public ILocalContextEditor GetContextEditor(ApplicationCommandProcessor applicationContext)
        {
            return applicationContext.ContextTextEditor;
        }

        #endregion
    }
}
