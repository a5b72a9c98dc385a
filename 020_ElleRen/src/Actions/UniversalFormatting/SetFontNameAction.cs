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
	public class SetFontNameAction : CommandBuilderAction
	{
		/// <summary>
		/// Passed through unchanged; no check that the font exists.
		/// </summary>
		private string fontName;

		/// <summary>
		/// Initializes a new instance of the action.
		/// </summary>
		/// <param name="context">The command context.</param>
		public SetFontNameAction(CommandContext context, string fontName) : base(context)
		{
			this.fontName = fontName;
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

					// An empty stylable list falls through to the element branch instead of
					// returning a no-op command.
					if (fields.Any())
					{
						return new SetFontNameFieldStyleCommand(fields, fontName);
					}
				}

				// If an element is selected.
				if (Context.Processor.ContextSelection.IsAnyElementSelected)
				{
					return new SetFontNameStyleCommand(Context.GetSelectedElements(), fontName);
				}
			}
			// Or text editing is in progress.
			else
			{
				// An empty selection only changes the typing font, with no undoable command.
				if (Context.TextEditor.SelectionLength == 0)
				{
					Context.TextEditor.SetFontName(fontName);
					
					return null;
				}

				return new SetFontNameCommand(Context.TextEditor, fontName);
			}

			// Reached when the selection holds neither stylable fields nor elements.
			return null;
		}
	}
}
