using System.Collections.Generic;
using System.Drawing;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;

namespace ElleRen.Core.Commands.FieldProcessing.Formatting
{
    /// <summary>
    /// Gives the texts of fields another horizontal alignment; undo gives back the styles they had.
    /// </summary>
    public class SetTextAlignmentFieldStyleCommand : TextStyleCommand
    {
        private readonly StringAlignment alignment;

        public SetTextAlignmentFieldStyleCommand(List<IStyleableField> fields, StringAlignment alignment)
            : base(fields, true, true)
        {
            this.alignment = alignment;
        }

        protected override Font ChangeFont(Font font)
        {
            return font;
        }

        protected override TextStyle ChangeTextStyle(TextStyle textStyle)
        {
            return new TextStyle(textStyle) { HorizontalAlignment = alignment };
        }
    }
}
