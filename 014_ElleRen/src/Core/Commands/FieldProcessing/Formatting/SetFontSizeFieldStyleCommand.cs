using System.Collections.Generic;
using System.Drawing;
using ElleRen.Core.Projecting.Styles;

namespace ElleRen.Core.Commands.FieldProcessing.Formatting
{
    /// <summary>
    /// Gives the fonts of fields another size; undo gives back the styles they had.
    /// </summary>
    public class SetFontSizeFieldStyleCommand : TextStyleCommand
    {
        private readonly int fontSize;

        public SetFontSizeFieldStyleCommand(List<IStyleableField> fields, int fontSize)
            : base(fields, true, true)
        {
            this.fontSize = fontSize;
        }

        protected override Font ChangeFont(Font font)
        {
            return new Font(font.FontFamily, fontSize, font.Style, font.Unit);
        }
    }
}
