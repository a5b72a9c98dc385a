using System.Collections.Generic;
using System.Drawing;
using ElleRen.Core.Projecting.Styles;

namespace ElleRen.Core.Commands.FieldProcessing.Formatting
{
    /// <summary>
    /// Makes the fonts of fields one point larger; undo gives back the styles they had.
    /// </summary>
    public class IncreaseFontSizeFieldStyleCommand : TextStyleCommand
    {
        public IncreaseFontSizeFieldStyleCommand(List<IStyleableField> fields)
            : base(fields, true, true)
        {
        }

        protected override Font ChangeFont(Font font)
        {
            return new Font(font.FontFamily, font.Size + 1, font.Style, font.Unit);
        }
    }
}
