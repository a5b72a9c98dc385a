using System.Collections.Generic;
using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.FieldProcessing.Formatting
{
    /// <summary>
    /// Gives the fonts of diagram elements (their name font, their other text fonts, or both) another
    /// font family; undo gives back the styles they had.
    /// </summary>
    public class SetFontNameStyleCommand : TextStyleCommand
    {
        private readonly string fontName;

        public SetFontNameStyleCommand(List<IConcreteDiagramElement> elements, string fontName, bool nameStyle = true, bool otherStyles = true)
            : base(elements, nameStyle, otherStyles)
        {
            this.fontName = fontName;
        }

        protected override Font ChangeFont(Font font)
        {
            return new Font(fontName, font.Size, font.Style, font.Unit);
        }
    }
}
