using System.Collections.Generic;
using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.FieldProcessing.Formatting
{
    /// <summary>
    /// Strikes out the fonts of diagram elements (their name font, their other text fonts, or both), or
    /// takes the strikeout off; undo gives back the styles they had.
    /// </summary>
    public class SetStrikeoutTextStyleCommand : TextStyleCommand
    {
        private readonly bool strikeout;

        public SetStrikeoutTextStyleCommand(List<IConcreteDiagramElement> elements, bool strikeout, bool nameStyle = true, bool otherStyles = true)
            : base(elements, nameStyle, otherStyles)
        {
            this.strikeout = strikeout;
        }

        protected override Font ChangeFont(Font font)
        {
            return WithFontStyle(font, FontStyle.Strikeout, strikeout);
        }
    }
}
