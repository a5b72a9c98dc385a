/*
 * Toggles bold on the current formatting target. For elements and fields, the new value is the
 * opposite of the bold flag in the name style returned by GetFirstStyle. In the text editor, an
 * empty selection is changed directly and no command is built.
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
	public class SetBoldFontAction : UniversalFormattingAction
	{
		public SetBoldFontAction(CommandContext context)
			: base(context)
		{
		}

		protected override string GetActionName()
		{
			return "SetBold";
		}

		protected override Command GetCommandForElements(List<IConcreteDiagramElement> elements)
		{
			// For example, if that style is already bold, GetBold gives true, so false is passed
			// and the elements lose bold.
			return new SetBoldTextStyleCommand(elements, !GetBold(GetFirstStyle()), true, true);
		}

		protected override Command GetCommandForFields(List<IStyleableField> fields)
		{
			return new SetBoldFieldStyleCommand(fields, !GetBold(GetFirstStyle()));
		}

		protected override Command GetCommandForTextEditor(IFormattedTextEditor textEditor)
		{
			// With nothing selected, the editor's own SetBold is called and null is returned, so
			// no command is built for this case.
			if (textEditor.SelectionLength == 0)
			{
				textEditor.SetBold();
				return null;
			}
			return new SetBoldCommand(textEditor);
		}

		private bool GetBold(ItemStyle style)
		{
			// A missing style counts as not bold, so the toggle then turns bold on.
			if (style == null)
				return false;

			return style.NameStyle.Font.Bold;
		}
	}
}
