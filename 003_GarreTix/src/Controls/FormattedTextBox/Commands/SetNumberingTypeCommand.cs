/*
 * Changes the numbering type of every paragraph in a range as an undoable command. Each paragraph
 * gets its own newly built Numbering. Both the old and new objects are kept in dictionaries, so
 * Undo and Redo swap references without building anything again.
 */
using System;
using System.Collections.Generic;
using GarreTix.Common.TextRendering;

namespace GarreTix.Controls.FormattedTextBox.Commands
{
    public class SetNumberingTypeCommand : ParagraphCommand 
    {
        readonly Dictionary<FormattedParagraph, Numbering> savedNumberingTypes = [];
        /// <summary>
        /// This keeps the exact instances made during Execute, so Redo restores those objects
        /// rather than fresh equivalents.
        /// </summary>
        readonly Dictionary<FormattedParagraph, Numbering> newNumberingTypes = [];
        readonly NumberingType numberingType;

        public SetNumberingTypeCommand(FormattedText target, int start, int length, NumberingType numberingType)
            : base(target, start, length)
        {
            this.numberingType = numberingType;
        }

        protected override void  ExecuteParagraphCommand(FormattedParagraph paragraph, int index)
        {
            savedNumberingTypes.Add(paragraph, paragraph.Definition.Style.Numbering);
            Numbering numbering = new(numberingType);
            // The paragraph's level is clamped to the last index. For example, with three levels
            // and paragraph level 5, Min(2, 5) gives 2. The index is only valid when Levels is
            // non-empty and the level is not negative.
            NumberingLevel level = numbering.Levels[Math.Min(numbering.Levels.Count - 1, paragraph.Definition.Style.NumberingLevel)];
            // The clamped level is replaced with one of the new type that keeps its Format and
            // Level, with null passed as the fourth argument.
            numbering.Levels[Math.Min(numbering.Levels.Count - 1, paragraph.Definition.Style.NumberingLevel)]
                = new NumberingLevel(numberingType, level.Format, level.Level, null);
            newNumberingTypes.Add(paragraph, numbering);
            
            paragraph.Definition.Style.Numbering = numbering;

        }

        public override void  Undo()
        {
            foreach (KeyValuePair<FormattedParagraph, Numbering> kvp in savedNumberingTypes)
            {
                kvp.Key.Definition.Style.Numbering = kvp.Value;
                kvp.Key.IncreasePositionVersion();
            }
        }

        public override void  Redo()
        {
            // Redo reassigns the stored instances, so an undo followed by a redo puts back the
            // same objects.
            foreach (KeyValuePair<FormattedParagraph, Numbering> kvp in newNumberingTypes)
            {
                kvp.Key.Definition.Style.Numbering = kvp.Value;
                kvp.Key.IncreasePositionVersion();
            }
        }
    }
}
