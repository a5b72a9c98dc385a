/*
 * Applies one font name, fixed at construction, to whichever target the base class supplies:
 * diagram elements, styleable fields or the formatted text editor. Each kind of target gets its
 * own command type, all carrying the same name.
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
	public class SetFontNameAction : UniversalFormattingAction
	{
		/// <summary>
		/// This name is passed unchanged to every command and is not checked here for null or
		/// empty.
		/// </summary>
		private string fontName;

		public SetFontNameAction(CommandContext context, string fontName)
			: base(context)
		{
			this.fontName = fontName;
		}

		protected override string GetActionName()
		{
			return "SetFontName";
		}

		protected override Command GetCommandForElements(List<IConcreteDiagramElement> elements)
		{
			return new SetFontNameStyleCommand(elements, fontName, true, true);
		}

		protected override Command GetCommandForFields(List<IStyleableField> fields)
		{
			return new SetFontNameFieldStyleCommand(fields, fontName);
		}

		protected override Command GetCommandForTextEditor(IFormattedTextEditor textEditor)
		{
			// With no text selected, the name is set directly on the editor and null is returned,
			// so only a real selection produces a SetFontNameCommand.
			if (textEditor.SelectionLength == 0)
			{
				textEditor.SetFontName(fontName);
				return null;
			}
			return new SetFontNameCommand(textEditor, fontName);
		}
	}
}
