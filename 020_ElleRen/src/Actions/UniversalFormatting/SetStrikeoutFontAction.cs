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
	public class SetStrikeoutFontAction : CommandBuilderAction
	{
		/// <summary>
		/// Initializes a new instance of the action.
		/// </summary>
		/// <param name="context">The command context.</param>
		public SetStrikeoutFontAction(CommandContext context) : base(context)
		{
		}

		/// <summary>
		/// Builds the command.
		/// </summary>
		public override Command BuildCommand()
		{
			// The text editor takes precedence: while it is open, formatting goes to the edited
			// rich text and the diagram selection is ignored.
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
						// Toggle state is taken from the first field only, so a mixed selection is
						// set uniformly to the opposite of that field's strikeout. A field without
						// a style counts as not struck out.
						return new SetStrikeoutFieldStyleCommand(fields, !GetStrikeout(fields.FirstOrDefault().Style));
					}
				}

				// If an element is selected.
				if (Context.Processor.ContextSelection.IsAnyElementSelected)
				{
					return new SetStrikeoutTextStyleCommand(Context.GetSelectedElements(), !(Context.Element as IStyleable).Style.NameStyle.Font.Strikeout);
				}
			}
			// Or text editing is in progress.
			else
			{
				// With an empty selection the editor's typing format is toggled directly and no
				// command is returned, so nothing enters the command history.
				if (Context.TextEditor.SelectionLength == 0)
				{
					Context.TextEditor.SetStrikeout();

					return null;
				}

				return new SetStrikeoutCommand(Context.TextEditor as GarreTix.Controls.FormattedTextBox.IFormattedTextEditor);
			}

			// Reached when no field or element is selected, or when a field selection holds no
			// stylable field.
			return null;
		}

		/// <summary>
		/// A null style reads as false, so toggling it turns strikeout on.
		/// </summary>
		private bool GetStrikeout(ItemStyle style)
		{
			if (style == null)
			{
				return false;
			}

			return style.NameStyle.Font.Strikeout;
		}
	}
}
