using System.Drawing;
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
	public class SetTextColorFontAction : CommandBuilderAction
	{
		/// <summary>
		/// Applied as given, including alpha; no check for Color.Empty.
		/// </summary>
		private Color color;

		/// <summary>
		/// Initializes a new instance of the action.
		/// </summary>
		/// <param name="context">The command context.</param>
		public SetTextColorFontAction(CommandContext context, Color color) : base(context)
		{
			this.color = color;
		}

		/// <summary>
		/// Builds the command.
		/// </summary>
		public override Command BuildCommand()
		{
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

					// Falls through to the element branch when no selected field is stylable.
					if (fields.Any())
					{
						return new SetTextColorFieldStyleCommand(fields, color);
					}
				}

				// If an element is selected.
				if (Context.Processor.ContextSelection.IsAnyElementSelected)
				{
					return new SetTextColorStyleCommand(Context.GetSelectedElements(), color);
				}
			}
			// Or text editing is in progress.
			else
			{
				// An empty selection sets the typing colour directly and returns null, so there is
				// no undo entry.
				if (Context.TextEditor.SelectionLength == 0)
				{
					Context.TextEditor.SetColor(color);

					return null;
				}

				return new SetColorCommand(Context.TextEditor, color);
			}

			// Reached when the selection holds neither stylable fields nor elements.
			return null;
		}
	}
}
