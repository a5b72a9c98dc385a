/*
 * Sets a fixed font size on whatever the context targets. Without a text editor, selected stylable
 * fields take precedence over selected elements. In an editor, a selection gets a command, while a
 * caret with no selection is changed directly.
 */
namespace ElleRen.Actions.UniversalFormatting
{
    using System.Linq;

    using GarreTix.Common.Commands;
    using GarreTix.Controls.FormattedTextBox.Commands;

    using ElleRen.Commands;
    using ElleRen.Core.Commands.ContextCommands;
    using ElleRen.Core.Commands.FieldProcessing.Formatting;
    using ElleRen.Core.CommandProcessing;
    using ElleRen.Core.Projecting.Styles;

    public class SetFontSizeAction : CommandBuilderAction
    {
        private int fontSize;

        public SetFontSizeAction(CommandContext context, int fontSize)
            : base(context)
        {
            this.fontSize = fontSize;
        }

        public override Command BuildCommand()
        {
            // No editor: the context selection decides, and a missing selection yields no command.
            if (this.Context.TextEditor == null)
            {
                if (this.Context.Processor.ContextSelection == null)
                {
                    return null;
                }

                if (this.Context.Processor.ContextSelection.IsAnyFieldSelected)
                {
                    // Non-stylable fields are dropped; if none remain, selected elements are tried
                    // next.
                    var fields = this.Context.Processor.ContextSelection.Fields.Select(x => x.Field).OfType<IStylableField>().ToList();
                    if (fields.Any())
                    {
                        return new SetFontSizeFieldStyleCommand(fields, this.fontSize);
                    }
                }

                if (this.Context.Processor.ContextSelection.IsAnyElementSelected)
                {
                    return new SetFontSizeStyleCommand(this.Context.GetSelectedElements(), this.fontSize);
                }

                return null;
            }

            // With zero selection length, the size is applied straight to the editor and null is
            // returned, so no command is built for this case.
            if (this.Context.TextEditor.SelectionLength == 0)
            {
                this.Context.TextEditor.SetFontSize(this.fontSize);
                return null;
            }

            return new SetFontSizeCommand(this.Context.TextEditor, this.fontSize);
        }
    }
}
