using System.Collections.Generic;
using System.Drawing;
using ElleRen.Core.Projecting.Styles;

namespace ElleRen.Core.Commands.FieldProcessing.Formatting
{
    /// <summary>
    /// Strikes out the fonts of fields, or takes the strikeout off; undo gives back the styles they
    /// had.
    /// </summary>
    public class SetStrikeoutFieldStyleCommand : TextStyleCommand
    {
        private readonly bool strikeout;

        public SetStrikeoutFieldStyleCommand(List<IStyleableField> fields, bool strikeout)
            : base(fields, true, true)
        {
            this.strikeout = strikeout;
        }

        protected override Font ChangeFont(Font font)
        {
            return WithFontStyle(font, FontStyle.Strikeout, strikeout);
        }
    }
}
