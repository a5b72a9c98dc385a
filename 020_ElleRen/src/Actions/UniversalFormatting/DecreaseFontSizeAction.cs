/*
 * Picks what to shrink: with an open text editor it acts on the editor's text; otherwise selected
 * stylable fields take precedence over selected elements, and each case gets its own decrease
 * command.
 */
namespace ElleRen.Actions.UniversalFormatting
{
    using System.Linq;

    using GarreTix.Common.Commands;
    using GarreTix.Controls.FormattedTextBox.Commands;

    using ElleRen.Core.Commands.ContextCommands;
    using ElleRen.Core.Commands.FieldProcessing.Formatting;
    using ElleRen.Core.CommandProcessing;
    using ElleRen.Core.Projecting.Styles;

    public class DecreaseFontSizeAction : CommandBuilderAction
    {
        public DecreaseFontSizeAction(CommandContext context)
            : base(context)
        {
        }

        public override Command BuildCommand()
        {
            // With no text editor, the context selection decides, and a missing selection yields
            // no command.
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
                        return new DecreaseFontSizeFieldStyleCommand(fields);
                    }
                }

                if (this.Context.Processor.ContextSelection.IsAnyElementSelected)
                {
                    return new DecreaseFontSizeStyleCommand(this.Context.GetSelectedElements());
                }

                // Neither fields nor elements selected, so no command.
                return null;
            }

            return new DecreaseFontSizeCommand(this.Context.TextEditor);
        }
    }
}
