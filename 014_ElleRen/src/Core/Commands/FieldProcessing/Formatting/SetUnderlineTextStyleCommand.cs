using System.Collections.Generic;
using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.FieldProcessing.Formatting
{
    /// <summary>
    /// Underlines the fonts of diagram elements (their name font, their other text fonts, or both), or
    /// takes the underline off; undo gives back the styles they had.
    /// </summary>
    public class SetUnderlineTextStyleCommand : TextStyleCommand
    {
        private readonly bool underline;

        public SetUnderlineTextStyleCommand(List<IConcreteDiagramElement> elements, bool underline, bool nameStyle = true, bool otherStyles = true)
            : base(elements, nameStyle, otherStyles)
        {
            this.underline = underline;
        }

        protected override Font ChangeFont(Font font)
        {
            return WithFontStyle(font, FontStyle.Underline, underline);
        }
    }
}
