using System.Collections.Generic;
using System.Drawing;
using ElleRen.Core.Projecting.Styles;

namespace ElleRen.Core.Commands.FieldProcessing.Formatting
{
    /// <summary>
    /// Makes the fonts of fields bold or not bold; undo gives back the styles they had.
    /// </summary>
    public class SetBoldFieldStyleCommand : TextStyleCommand
    {
        private readonly bool bold;

        public SetBoldFieldStyleCommand(List<IStyleableField> fields, bool bold)
            : base(fields, true, true)
        {
            this.bold = bold;
        }

        protected override Font ChangeFont(Font font)
        {
            return WithFontStyle(font, FontStyle.Bold, bold);
        }
    }
}
