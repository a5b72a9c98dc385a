using System.Collections.Generic;
using System.Drawing;
using ElleRen.Core.Projecting.Styles;

namespace ElleRen.Core.Commands.FieldProcessing.Formatting
{
    /// <summary>
    /// Makes the fonts of fields italic or upright; undo gives back the styles they had.
    /// </summary>
    public class SetItalicFieldStyleCommand : TextStyleCommand
    {
        private readonly bool italic;

        public SetItalicFieldStyleCommand(List<IStyleableField> fields, bool italic)
            : base(fields, true, true)
        {
            this.italic = italic;
        }

        protected override Font ChangeFont(Font font)
        {
            return WithFontStyle(font, FontStyle.Italic, italic);
        }
    }
}
