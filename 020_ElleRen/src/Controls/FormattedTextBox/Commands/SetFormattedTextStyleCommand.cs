/*
 * Formatting command that applies an IFormattedTextStyle to the saved selection range through the
 * content's SetStyle. When the style is a ParagraphStyle, Execute first records each paragraph's
 * current style in the range. Undo then writes those styles back and increases each part's
 * position and size versions before the base class restores the text and selection. Other style
 * kinds rely only on the base snapshot.
 */
using System.Collections.Generic;
using ElleRen.Core.TextRendering;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands;

namespace ElleRen.Controls.FormattedTextBox.Commands
{
    class SetFormattedTextStyleCommand : FormatCommand
    {
        private IFormattedTextStyle formattedTextStyle;
        private Dictionary<FormattedParagraph, ParagraphStyle> savedStyles = new Dictionary<FormattedParagraph, ParagraphStyle>();

        public SetFormattedTextStyleCommand(IFormattedTextEditor target, IFormattedTextStyle formattedTextStyle)
            : base(target)
        {
            this.formattedTextStyle = formattedTextStyle;
        }

        public override Command Execute()
        {
            if (formattedTextStyle is ParagraphStyle)
            {
                // Clearing lets Redo, which calls Execute again, record the paragraphs without Add
                // failing on keys from the first run.
                savedStyles.Clear();
                foreach (FormattedParagraph item in TargetText.GetParagraphs(SavedSelectionStart, SavedSelectionLength))
                {
                    ParagraphStyle oldStyle = item.Definition.Style;
                    savedStyles.Add(item, oldStyle);
                }
            }

            return base.Execute();
        }
        public override void Undo()
        {
            if (formattedTextStyle is ParagraphStyle)
            {
                foreach (var item in savedStyles)
                {
                    item.Key.Definition.Style = item.Value;
                    // A restored paragraph style can change how its parts are placed and sized, so
                    // both versions of every part are increased.
                    foreach (TextPart part in item.Key.Parts)
                    {
                        part.IncreasePositionVersion();
                        part.IncreaseSizeVersion();
                    }
                }
            }
            base.Undo();
        }

        protected override void AppyFormat(FormattedText content)
        {
            // The range comes from the base class's saved selection, not from the current one.
            content.SetStyle(SavedSelectionStart, SavedSelectionLength, formattedTextStyle);
        }
    }
}
