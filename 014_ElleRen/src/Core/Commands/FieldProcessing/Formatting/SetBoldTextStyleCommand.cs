using System.Collections.Generic;
using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.FieldProcessing.Formatting
{
    /// <summary>
    /// Makes the fonts of diagram elements (their name font, their other text fonts, or both) bold or
    /// not bold; undo gives back the styles they had.
    /// </summary>
    public class SetBoldTextStyleCommand : TextStyleCommand
    {
        private readonly bool bold;

        public SetBoldTextStyleCommand(List<IConcreteDiagramElement> elements, bool bold, bool nameStyle = true, bool otherStyles = true)
            : base(elements, nameStyle, otherStyles)
        {
            this.bold = bold;
        }

        protected override Font ChangeFont(Font font)
        {
            return WithFontStyle(font, FontStyle.Bold, bold);
        }
    }
}
