/*
 * Turns the increase-font-size request into a command for whichever kind of target the base class
 * passes in: diagram elements, styleable fields or a formatted text editor. No step size is stored
 * here, so how much the size grows is decided inside each command.
 */
using System.Collections.Generic;
using GarreTix.Common.Commands;
using GarreTix.Controls.FormattedTextBox;
using GarreTix.Controls.FormattedTextBox.Commands;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands.ContextCommands;
using ElleRen.Core.Commands.FieldProcessing.Formatting;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;
using IFormattedTextEditor = GarreTix.Controls.FormattedTextBox.IFormattedTextEditor;

namespace ElleRen.Actions.UniversalFormatting
{
	public class IncreaseFontSizeAction : UniversalFormattingAction
	{
		public IncreaseFontSizeAction(CommandContext context)
			: base(context)
		{
		}

		protected override string GetActionName()
		{
			return "IncreaseFontSize";
		}

		protected override Command GetCommandForElements(List<IConcreteDiagramElement> elements)
		{
			return new IncreaseFontSizeStyleCommand(elements);
		}

		protected override Command GetCommandForFields(List<IStyleableField> fields)
		{
			return new IncreaseFontSizeFieldStyleCommand(fields);
		}

		protected override Command GetCommandForTextEditor(IFormattedTextEditor textEditor)
		{
			// This always returns a command, even when nothing is selected. The set-font actions
			// differ: with an empty selection they change the editor directly.
			return new IncreaseFontSizeCommand(textEditor);
		}
	}
}
