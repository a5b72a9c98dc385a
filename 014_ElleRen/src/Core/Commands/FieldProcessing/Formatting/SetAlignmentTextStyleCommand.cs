using System.Collections.Generic;
using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.FieldProcessing.Formatting
{
    /// <summary>
    /// Gives the texts of diagram elements (their name text, their other texts, or both) another
    /// horizontal alignment; undo gives back the styles they had.
    /// </summary>
    public class SetAlignmentTextStyleCommand : TextStyleCommand
    {
        private readonly StringAlignment alignment;

        public SetAlignmentTextStyleCommand(List<IConcreteDiagramElement> elements, StringAlignment alignment, bool nameStyle = true, bool otherStyles = true)
            : base(elements, nameStyle, otherStyles)
        {
            this.alignment = alignment;
        }

        protected override Font ChangeFont(Font font)
        {
            return font;
        }

        protected override TextStyle ChangeTextStyle(TextStyle textStyle)
        {
            return new TextStyle(textStyle) { HorizontalAlignment = alignment };
        }
    }
}
