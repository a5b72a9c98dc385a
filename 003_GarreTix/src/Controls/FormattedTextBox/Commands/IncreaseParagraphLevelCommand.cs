/*
 * Paragraph command that moves numbered paragraphs up or down their numbering levels and applies
 * that level's indents. A paragraph changes only if the move stays inside the numbering's levels.
 * Its style is copied first. Undo restores the level and both indents from that copy, and Redo
 * runs Execute again.
 */
using System;
using System.Collections.Generic;
using GarreTix.Common.Commands;
using GarreTix.Common.TextRendering;

namespace GarreTix.Controls.FormattedTextBox.Commands
{
    public class IncreaseParagraphLevelCommand : ParagraphCommand
    {
        private int increase;
        /// <summary>
        /// Copy of each changed paragraph's style from before the change. Only its level and the
        /// two indents are read back.
        /// </summary>
        Dictionary<FormattedParagraph, ParagraphStyle> savedStyles = new Dictionary<FormattedParagraph, ParagraphStyle>();

        public IncreaseParagraphLevelCommand(FormattedText target, int start, int length, int increase) : base(target, start, length)
        {
            this.increase = increase;
        }

        protected override void ExecuteParagraphCommand(FormattedParagraph paragraph, int index)
        {
            // && binds tighter than ||. A decrease needs a level above 0, and an increase needs a
            // numbering and a level below its last. With 3 levels, level 2 and increase 1, the
            // test 2 < 2 fails and the paragraph is left alone.
            if (increase < 0 && paragraph.Definition.Style.NumberingLevel > 0
                || paragraph.Definition.Style.Numbering != null && increase > 0 && paragraph.Definition.Style.NumberingLevel < paragraph.Definition.Style.Numbering.Levels.Count - 1)
            {
                // Uses the indexer, so a second visit to the same paragraph overwrites the entry
                // instead of throwing.
                savedStyles[paragraph] = new ParagraphStyle(paragraph.Definition.Style);
                // Clamped at zero: level 1 with an increase of -3 becomes level 0.
                paragraph.Definition.Style.NumberingLevel = Math.Max(paragraph.Definition.Style.NumberingLevel + increase, 0);
                // Both indents come from the style of the new level, so changing the level also
                // replaces them.
                var levelStyle = paragraph.Definition.Style.Numbering.GetLevelStyle(paragraph.Definition.Style.NumberingLevel);
                paragraph.Definition.Style.LeftIndent = levelStyle.LeftIndent;
                paragraph.Definition.Style.FirstLineIndent = levelStyle.FirstLineIndent;
            }
        }

        public override void Undo()
        {
            foreach (var kvp in savedStyles)
            {
                var p = kvp.Key;
                var savedStyle = kvp.Value;
                p.Definition.Style.NumberingLevel = savedStyle.NumberingLevel;
                p.Definition.Style.LeftIndent = savedStyle.LeftIndent;
                p.Definition.Style.FirstLineIndent = savedStyle.FirstLineIndent;
                // Raised after the three values are restored, once per changed paragraph.
                p.IncreasePositionVersion();
            }
        }

        public override void Redo()
        {
            Execute();
        }
    }
}
