using System.Collections.Generic;
using System.Drawing;
using ElleRen.Core.Projecting.Styles;

namespace ElleRen.Core.Commands.FieldProcessing.Formatting
{
    /// <summary>
    /// Underlines the fonts of fields, or takes the underline off; undo gives back the styles they had.
    /// </summary>
    public class SetUnderlineFieldStyleCommand : TextStyleCommand
    {
        private readonly bool underline;

        public SetUnderlineFieldStyleCommand(List<IStyleableField> fields, bool underline)
            : base(fields, true, true)
        {
            this.underline = underline;
        }

        protected override Font ChangeFont(Font font)
        {
            return WithFontStyle(font, FontStyle.Underline, underline);
        }
    }
}
