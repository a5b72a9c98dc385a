using System.Collections.Generic;
using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.FieldProcessing.Formatting
{
    /// <summary>
    /// Gives the fonts of diagram elements (their name font, their other text fonts, or both) another
    /// size; undo gives back the styles they had.
    /// </summary>
    public class SetFontSizeStyleCommand : TextStyleCommand
    {
        private readonly int fontSize;

        public SetFontSizeStyleCommand(List<IConcreteDiagramElement> elements, int fontSize, bool nameStyle = true, bool otherStyles = true)
            : base(elements, nameStyle, otherStyles)
        {
            this.fontSize = fontSize;
        }

        protected override Font ChangeFont(Font font)
        {
            return new Font(font.FontFamily, fontSize, font.Style, font.Unit);
        }
    }
}
