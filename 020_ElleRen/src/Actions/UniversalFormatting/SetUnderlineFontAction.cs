using System.Linq;

using GarreTix.Common.Commands;
using GarreTix.Controls.FormattedTextBox.Commands;

using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands.ContextCommands;
using ElleRen.Core.Commands.FieldProcessing.Formatting;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;

namespace ElleRen.Actions.UniversalFormatting
{
	/// <summary>
	/// Represents an action that changes the application state.
	/// </summary>
	public class SetUnderlineFontAction : CommandBuilderAction
	{
		/// <summary>
		/// Initializes a new instance of the action.
		/// </summary>
		/// <param name="context">The command context.</param>
		public SetUnderlineFontAction(CommandContext context) : base(context)
		{
		}

		/// <summary>
		/// Builds the command.
		/// </summary>
		public override Command BuildCommand()
		{
			// An open text editor takes precedence over any diagram selection.
			if (Context.TextEditor == null)
			{
				// If nothing is in focus.
				if (Context.Processor.ContextSelection == null)
				{
					return null;
				}

				// If a field is selected.
				if (Context.Processor.ContextSelection.IsAnyFieldSelected)
				{
					var fields = Context.Processor.ContextSelection.Fields.OfType<IStyleableField>().ToList();

					if (fields.Any())
					{
						// The first field decides the new state for all selected fields; a field
						// with no style counts as not underlined.
						return new SetUnderlineFieldStyleCommand(fields, !GetUnderline(fields.FirstOrDefault().Style));
					}
				}

				// If an element is selected.
				if (Context.Processor.ContextSelection.IsAnyElementSelected)
				{
					return new SetUnderlineTextStyleCommand(Context.GetSelectedElements(), !(Context.Element as IStyleable).Style.NameStyle.Font.Underline);
				}
			}
			// Or text editing is in progress.
			else
			{
				// An empty selection toggles the typing format only, with no command and no undo
				// entry.
				if (Context.TextEditor.SelectionLength == 0)
				{
					Context.TextEditor.SetUnderline();
					
					return null;
				}

				return new SetUnderlineCommand(Context.TextEditor as GarreTix.Controls.FormattedTextBox.IFormattedTextEditor);
			}

			return null;
		}

		/// <summary>
		/// A null style reads as false, so the toggle turns underline on.
		/// </summary>
		private bool GetUnderline(ItemStyle style)
		{
			if (style == null)
			{
				return false;
			}

			return style.NameStyle.Font.Underline;
		}
	}
}
