/*
 * Opens a paragraph dialog for the definition of the selected paragraph and the current selection
 * range. On OK it executes the dialog's result command in the editor. The editTabs flag, set at
 * construction, switches the dialog to its tab editor before it is shown.
 */
using GarreTix.Common.TextRendering;
using GarreTix.Controls.FormattedTextBox;
using ElleRen.Core.CommandProcessing;
using ElleRen.Forms.ProjectDocumenting.Dialogs;
using IFormattedTextEditor = GarreTix.Controls.FormattedTextBox.IFormattedTextEditor;

namespace ElleRen.Actions.Format;

public class ParagraphFormatAction : ApplicationAction
{
	private bool editTabs;

	public ParagraphFormatAction(CommandContext context, bool editTabs)
		: base(context)
	{
		this.editTabs = editTabs;
	}

	protected override void PerformAction()
	{
		IFormattedTextEditor textEditor = base.Context.TextEditor;
		FormattedText content = textEditor.Content;
		FormattedParagraph selectedParagraph = textEditor.GetSelectedParagraph();
		// No dialog is shown unless a selected paragraph with a definition exists.
		if (selectedParagraph != null && selectedParagraph.Definition != null)
		{
			ParagraphDefinition definition = selectedParagraph.Definition;
			using ParagraphForm paragraphForm = new ParagraphForm(content, definition, textEditor.SelectionStart, textEditor.SelectionLength);
			if (editTabs)
			{
				paragraphForm.SwitchToTabEditor();
			}
			if (paragraphForm.ShowDialog(textEditor.ParentForm) == DialogResult.OK)
			{
				textEditor.ExecuteCommand(paragraphForm.ResultCommand);
			}
		}
	}
}
