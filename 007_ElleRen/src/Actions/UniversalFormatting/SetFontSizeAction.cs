/*
 * Applies one absolute font size, fixed at construction, to whichever target the base class
 * supplies: diagram elements, styleable fields or the formatted text editor. Each kind of target
 * gets its own command type carrying the same size.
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
	public class SetFontSizeAction : UniversalFormattingAction
	{
		/// <summary>
		/// This is a target size, not a step. It is not range-checked here, so zero or negative
		/// values pass straight through to the commands.
		/// </summary>
		private int fontSize;

		public SetFontSizeAction(CommandContext context, int fontSize)
			: base(context)
		{
			this.fontSize = fontSize;
		}

		protected override string GetActionName()
		{
			return "SetFontSize";
		}

		protected override Command GetCommandForElements(List<IConcreteDiagramElement> elements)
		{
			return new SetFontSizeStyleCommand(elements, fontSize, true, true);
		}

		protected override Command GetCommandForFields(List<IStyleableField> fields)
		{
			return new SetFontSizeFieldStyleCommand(fields, fontSize);
		}

		protected override Command GetCommandForTextEditor(IFormattedTextEditor textEditor)
		{
			// With no text selected, the size is set directly on the editor and null is returned,
			// so only a real selection produces a SetFontSizeCommand.
			if (textEditor.SelectionLength == 0)
			{
				textEditor.SetFontSize(fontSize);
				return null;
			}
			return new SetFontSizeCommand(textEditor, fontSize);
		}
	}
}
