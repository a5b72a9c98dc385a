using System.Drawing;
using System.Linq;

using GarreTix.Common.Commands;
using GarreTix.Common.TextRendering;
using GarreTix.Controls.FormattedTextBox.Commands;

using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands.ContextCommands;
using ElleRen.Core.Commands.FieldProcessing.Formatting;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting.Styles;
using HorizontalAlignment = GarreTix.Common.TextRendering.HorizontalAlignment;

namespace ElleRen.Actions.UniversalFormatting
{
	/// <summary>
	/// Represents an action that changes the application state.
	/// </summary>
	public class SetTextAlignmentAction : CommandBuilderAction
	{
		/// <summary>
		/// Kept in the text renderer's enum; the style commands need
		/// System.Drawing.StringAlignment, so it is converted per target.
		/// </summary>
		private HorizontalAlignment newAlignment;

		/// <summary>
		/// Initializes a new instance of the action.
		/// </summary>
		/// <param name="context">The command context.</param>
		public SetTextAlignmentAction(CommandContext context, HorizontalAlignment alignment) : base(context)
		{
			newAlignment = alignment;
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
					var fields = Context.Processor.ContextSelection.Fields.OfType<IStyleableField>().ToList();

					// If no selected field is stylable, execution falls through to the element
					// check rather than returning.
					if (fields.Any())
					{
						return new SetTextAlignmentFieldStyleCommand(fields, ConvertToStringAlignment(newAlignment));
					}
				}

				// If an element is selected.
				if (Context.Processor.ContextSelection.IsAnyElementSelected)
				{
					return new SetAlignmentTextStyleCommand(Context.GetSelectedElements(), ConvertToStringAlignment(newAlignment));
				}
			}
			// Or text editing is in progress.
			else
			{
				// Rich text takes the native alignment with explicit selection bounds, so an empty
				// selection still aligns the current paragraph.
				return new SetAlignmentCommand(Context.TextEditor.EditedContent, Context.TextEditor.SelectionStart, Context.TextEditor.SelectionLength, newAlignment);
			}

			return null;
		}

		/// <summary>
		/// Maps Left to Near, Center to Center, Right to Far; any other value, such as a justify
		/// member, falls back to Near.
		/// </summary>
		private StringAlignment ConvertToStringAlignment(GarreTix.Common.TextRendering.HorizontalAlignment alignment)
		{
			switch (alignment)
			{
				case GarreTix.Common.TextRendering.HorizontalAlignment.Left:
				{
					return StringAlignment.Near;
				}
				case GarreTix.Common.TextRendering.HorizontalAlignment.Center:
				{
					return StringAlignment.Center;
				}
				case GarreTix.Common.TextRendering.HorizontalAlignment.Right:
				{
					return StringAlignment.Far;
				}
				default:
				{
					return StringAlignment.Near;
				}
			}
		}
	}
}
