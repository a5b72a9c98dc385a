using System.Collections.Generic;
using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.FieldProcessing.Formatting
{
    /// <summary>
    /// Makes the fonts of diagram elements (their name font, their other text fonts, or both) one point
    /// smaller (down to one point); undo gives back the styles they had.
    /// </summary>
    public class DecreaseFontSizeStyleCommand : TextStyleCommand
    {
        public DecreaseFontSizeStyleCommand(List<IConcreteDiagramElement> elements, bool nameStyle = true, bool otherStyles = true)
            : base(elements, nameStyle, otherStyles)
        {
        }

        protected override Font ChangeFont(Font font)
        {
            return new Font(font.FontFamily, font.Size > 1 ? font.Size - 1 : font.Size, font.Style, font.Unit);
        }
    }
}
