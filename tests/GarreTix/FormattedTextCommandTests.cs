/*
 * Runs SetAlignmentCommand on a text of two paragraphs built from parts. Execute changes only the
 * paragraphs that the given range touches, and Undo puts the earlier alignment back.
 */
using GarreTix.Common.TextRendering;
using GarreTix.Controls.FormattedTextBox.Commands;
using Xunit;
using HorizontalAlignment = GarreTix.Common.TextRendering.HorizontalAlignment;

namespace Tests.GarreTixTests
{
    public class FormattedTextCommandTests
    {
        [Fact]
        public void AlignmentChangesOnlyTheParagraphsInTheRangeAndUndoRestoresThem()
        {
            // The LineBreak part splits the parts into two paragraphs, "First" and "Second", so
            // Paragraphs[0] and Paragraphs[1] both exist.
            var text = new FormattedText(new List<TextPart>
            {
                new TextPart("First", 0, null),
                new TextPart("\n", 0, TextPartType.LineBreak, null, null),
                new TextPart("Second", 0, null),
            });
            var first = text.Paragraphs[0];
            var second = text.Paragraphs[1];
            // The second paragraph's alignment stands in as the starting value for both; the Undo
            // check compares the first paragraph against it.
            var before = second.Definition.HorizontalAlignment;

            // Both 0 and 2 fall inside the five characters of "First", so the range touches only
            // the first paragraph.
            var command = new SetAlignmentCommand(text, 0, 2, HorizontalAlignment.Center);
            command.Execute();
            Assert.Equal(HorizontalAlignment.Center, first.Definition.HorizontalAlignment);
            Assert.Equal(before, second.Definition.HorizontalAlignment);

            command.Undo();
            Assert.Equal(before, first.Definition.HorizontalAlignment);
        }
    }
}
