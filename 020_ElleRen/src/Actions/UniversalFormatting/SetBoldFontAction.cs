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
	public class SetBoldFontAction : CommandBuilderAction
	{
		/// <summary>
		/// Initializes a new instance of the action.
		/// </summary>
		/// <param name="context">The command context.</param>
		public SetBoldFontAction(CommandContext context) : base(context)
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
					var fields = Context.Processor.ContextSelection.Fields.Select(x => x.Field).OfType<IStylableField>().ToList();

					if (fields.Any())
					{
						// The first field's bold state decides the new value for all fields; a
						// missing style counts as not bold.
						return new SetBoldFieldStyleCommand(fields, !GetBold(fields.FirstOrDefault().Style));
					}
				}

				// If an element is selected.
				if (Context.Processor.ContextSelection.IsAnyElementSelected)
				{
					// The toggle reads the context element's bold flag and applies its negation to
					// every selected element.
					return new SetBoldTextStyleCommand(Context.GetSelectedElements(), !(Context.Element as IStylable).Style.NameStyle.Font.Bold);
				}
			}
			// Or text editing is in progress.
			else
			{
				// An empty selection changes only the typing format, with no command and no undo
				// entry.
				if (Context.TextEditor.SelectionLength == 0)
				{
					Context.TextEditor.SetBold();

					return null;
				}

				return new SetBoldCommand(Context.TextEditor);
			}

			return null;
		}

		/// <summary>
		/// A null style reads as false, so the toggle turns bold on.
		/// </summary>
		private bool GetBold(ItemStyle style)
		{
			if (style == null)
			{
				return false;
			}

			return style.NameStyle.Font.Bold;
		}
	}
}
