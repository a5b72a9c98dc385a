using System.Collections.Generic;
using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.FieldProcessing.Formatting
{
    /// <summary>
    /// Makes the fonts of diagram elements (their name font, their other text fonts, or both) italic or
    /// upright; undo gives back the styles they had.
    /// </summary>
    public class SetItalicTextStyleCommand : TextStyleCommand
    {
        private readonly bool italic;

        public SetItalicTextStyleCommand(List<IConcreteDiagramElement> elements, bool italic, bool nameStyle = true, bool otherStyles = true)
            : base(elements, nameStyle, otherStyles)
        {
            this.italic = italic;
        }

        protected override Font ChangeFont(Font font)
        {
            return WithFontStyle(font, FontStyle.Italic, italic);
        }
    }
}
