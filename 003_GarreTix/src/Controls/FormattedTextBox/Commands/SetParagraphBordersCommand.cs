using System.Collections.Generic;
using GarreTix.Common.TextRendering;

namespace GarreTix.Controls.FormattedTextBox.Commands
{
    /// <summary>
    /// Gives every paragraph in the range the borders (a copy each) and keeps the previous ones
    /// for Undo.
    /// </summary>
    public class SetParagraphBordersCommand : ParagraphCommand
    {
        readonly Dictionary<FormattedParagraph, BordersDefinition> savedBorders = [];
        readonly BordersDefinition borders;

        public SetParagraphBordersCommand(FormattedText target, int start, int length, BordersDefinition borders)
            : base(target, start, length)
        {
            this.borders = borders;
        }

        public override GarreTix.Common.Commands.Command Execute()
        {
            // Redo runs Execute again, which records the borders afresh.
            savedBorders.Clear();
            return base.Execute();
        }

        protected override void ExecuteParagraphCommand(FormattedParagraph paragraph, int index)
        {
            savedBorders.Add(paragraph, paragraph.Definition.Style.Borders);
            paragraph.Definition.Style.Borders = borders == null ? null : new BordersDefinition(borders);
        }

        public override void Undo()
        {
            foreach (KeyValuePair<FormattedParagraph, BordersDefinition> pair in savedBorders)
            {
                pair.Key.Definition.Style.Borders = pair.Value;
                pair.Key.IncreasePositionVersion();
            }
        }

        public override void Redo()
        {
            Execute();
        }
    }
}
