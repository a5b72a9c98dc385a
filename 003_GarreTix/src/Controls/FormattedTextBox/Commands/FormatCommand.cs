/*
 * Base for undoable formatting of a selection. The constructor records the editor's selection
 * ends, nested selection, selected object and edited content, and each subclass supplies
 * AppyFormat to change that span. Execute keeps a copy of the span before formatting, then redraws
 * and refocuses the editor. Undo swaps the formatted span for the copy and Redo reapplies the
 * format. Both first point the selection back at the saved content and state.
 */
using System;
using GarreTix.Common.Commands;
using GarreTix.Common.TextRendering;
using TextRenderer = GarreTix.Common.TextRendering.TextRenderer;

namespace GarreTix.Controls.FormattedTextBox.Commands
{
    public abstract class FormatCommand : Command, ITextEditorCommand, INonProjectCommand
    {
        private FormattedText targetText;
        private int savedSelectionFrom;
        private int savedSelectionTo;
        /// <summary>
        /// The span as it was before formatting. It is rewritten on every Execute, including the
        /// one inside Redo.
        /// </summary>
        private FormattedText savedText;
        private InlineObject savedSelectedObject;
        private NestedSelection savedNestedSelection;

        private IFormattedTextEditor Target => (IFormattedTextEditor)Parameter;
        public FormattedText TargetText => targetText;
        public int SavedSelectionFrom => savedSelectionFrom;
        public int SavedSelectionTo => savedSelectionTo;
        /// <summary>
        /// From and To may run in either direction: From 10 and To 4 give start 4 and length 6.
        /// </summary>
        public int SavedSelectionStart => Math.Min(savedSelectionFrom, savedSelectionTo);
        public int SavedSelectionLength => Math.Abs(savedSelectionTo - savedSelectionFrom);
        public InlineObject SavedSelectedObject => savedSelectedObject;
        public NestedSelection SavedNestedSelection => savedNestedSelection;

        public FormatCommand(IFormattedTextEditor target) : base(target)
        {
            savedSelectionFrom = Target.SelectionFrom;
            savedSelectionTo = Target.SelectionTo;
            savedNestedSelection = Target.Selection.NestedSelection;
            savedSelectedObject = Target.Selection.SelectedObject;
            targetText = Target.EditedContent;
        }

        public override Command Execute()
        {
            // The span is passed through FormattedText.Copy before the format is applied, and that
            // result is what Undo puts back.
            savedText = FormattedText.Copy(targetText.Substring(SavedSelectionStart, SavedSelectionLength));
            AppyFormat(targetText);
            Target.InvalidateCanvas();
            Target.Focus();
            return this;
        }
        public override void Undo()
        {
            // Removes the same start and length that were formatted, so this relies on AppyFormat
            // keeping the text length unchanged.
            targetText.DeleteText(SavedSelectionStart, SavedSelectionLength);
            targetText.InsertText(savedText, SavedSelectionStart);
            // If the selection now points at another text, it is rebound. The main Content uses
            // the editor's own Renderer, while any other text gets a new TextRenderer built with
            // DeviceDpi on both axes.
            if (Target.Selection.Target != targetText)
            {
                if (targetText == Target.Content)
                    Target.Selection.ChangeTarget(targetText, Target.Renderer);
                else
                    Target.Selection.ChangeTarget(targetText, new TextRenderer(targetText, Target.DeviceDpi, Target.DeviceDpi));
            }
            Target.Selection.Set(savedSelectedObject, savedNestedSelection, savedSelectionFrom, savedSelectionTo);
        }

        public override void Redo()
        {
            if (Target.Selection.Target != targetText)
            {
                if (targetText == Target.Content)
                    Target.Selection.ChangeTarget(targetText, Target.Renderer);
                else
                    Target.Selection.ChangeTarget(targetText, new TextRenderer(targetText, Target.DeviceDpi, Target.DeviceDpi));
            }
            // The saved selection is restored before Execute, so the editor shows the same span
            // that is formatted again.
            Target.Selection.Set(savedSelectedObject, savedNestedSelection, savedSelectionFrom, savedSelectionTo);
            Execute();
        }

        /// <summary>
        /// Subclasses change the formatting of content over SavedSelectionStart and
        /// SavedSelectionLength. Undo assumes the character count stays the same.
        /// </summary>
        protected abstract void AppyFormat(FormattedText content);
    }
}
