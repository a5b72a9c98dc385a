/*
 * Shows a text format dialog seeded with the selected text and its style. On OK it applies the
 * chosen style through the editor's SetTextStyle.
 */
using GarreTix.Common.TextRendering;
using GarreTix.Controls.FormattedTextBox;
using GarreTix.Controls.FormattedTextBox.Dialogs;
using ElleRen.Core.CommandProcessing;
using IFormattedTextEditor = GarreTix.Controls.FormattedTextBox.IFormattedTextEditor;

namespace ElleRen.Actions.Format;

public class TextFormatAction : ApplicationAction
{
	public TextFormatAction(CommandContext context)
		: base(context)
	{
	}

	protected override void PerformAction()
	{
		IFormattedTextEditor textEditor = base.Context.TextEditor;
		if (textEditor != null)
		{
			TextStyle selectedStyle = textEditor.GetSelectedStyle();
			string text = textEditor.GetSelectedText().Text;
			using TextFormatForm textFormatForm = new TextFormatForm(text, selectedStyle);
			if (textFormatForm.ShowDialog(textEditor.ParentForm) == DialogResult.OK)
			{
				// Only the style result is applied. The text shown in the dialog is not written
				// back.
				textEditor.SetTextStyle(textFormatForm.Result);
			}
		}
	}
}
