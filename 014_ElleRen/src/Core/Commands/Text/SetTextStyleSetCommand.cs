using GarreTix.Common.TextRendering;
using GarreTix.Common.TextRendering.Objects;

namespace ElleRen.Core.Commands.Text
{
    /// <summary>
    /// Gives a formatted text the text style set (of that name, one of the known sets); undo gives
    /// back the set it had.
    /// </summary>
    public class SetTextStyleSetCommand : Command
    {
        private readonly TextStyleSet styleSet;
        private TextStyleSet oldStyleSet;

        public FormattedText Text
        {
            get { return (FormattedText)Parameter; }
        }

        public SetTextStyleSetCommand(FormattedText text, TextStyleSet styleSet)
            : base(text)
        {
            this.styleSet = styleSet;
        }

        public SetTextStyleSetCommand(FormattedText text, string styleSetName)
            : this(text, TextStyleSet.GetStyleSet(styleSetName))
        {
        }

        public override Command Execute()
        {
            oldStyleSet = Text.StyleSet;
            Redo();
            return this;
        }

        public override void Undo()
        {
            Text.StyleSet = oldStyleSet;
        }

        public override void Redo()
        {
            if (styleSet != null)
                Text.StyleSet = styleSet;
        }
    }
}
