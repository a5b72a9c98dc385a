using System.Collections.Generic;
using System.Drawing;
using ElleRen.Core.Projecting.Styles;

namespace ElleRen.Core.Commands.FieldProcessing.Formatting
{
    /// <summary>
    /// Gives the fonts of fields another font family; undo gives back the styles they had.
    /// </summary>
    public class SetFontNameFieldStyleCommand : TextStyleCommand
    {
        private readonly string fontName;

        public SetFontNameFieldStyleCommand(List<IStyleableField> fields, string fontName)
            : base(fields, true, true)
        {
            this.fontName = fontName;
        }

        protected override Font ChangeFont(Font font)
        {
            return new Font(fontName, font.Size, font.Style, font.Unit);
        }
    }
}
