using System.Linq;

using GarreTix.Common.Commands;
using GarreTix.Controls.FormattedTextBox.Commands;

using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands.ContextCommands;
using ElleRen.Core.Commands.FieldProcessing.Formatting;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting.Styles;

namespace ElleRen.Actions.UniversalFormatting
{
	/// <summary>
	/// Represents an action that changes the application state.
	/// </summary>
	public class IncreaseFontSizeAction : CommandBuilderAction
	{
		/// <summary>
		/// Initializes a new instance of the action.
		/// </summary>
		/// <param name="context">The command context.</param>
		public IncreaseFontSizeAction(CommandContext context) : base(context)
		{
		}

		/// <summary>
		/// Builds the command.
		/// </summary>
		public override Command BuildCommand()
		{
			// Unlike the toggles, the editor path always returns a command, even with an empty
			// selection.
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
					// The list may be empty when no selected field is stylable; it is passed on
					// without checking.
					return new IncreaseFontSizeFieldStyleCommand(Context.Processor.ContextSelection.Fields.Select(x => x.Field).OfType<IStylableField>().ToList());
				}

				// If an element is selected.
				if (Context.Processor.ContextSelection.IsAnyElementSelected)
				{
					return new IncreaseFontSizeStyleCommand(Context.GetSelectedElements());
				}
			}
			// Or text editing is in progress.
			else
			{
				return new IncreaseFontSizeCommand(Context.TextEditor);
			}

			// Reached only when a selection exists but holds neither fields nor elements.
			return null;
		}
	}
}
