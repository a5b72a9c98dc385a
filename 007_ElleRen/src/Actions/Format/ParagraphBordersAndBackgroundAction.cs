/*
 * Opens a borders dialog for the editor's content and current selection. On OK it executes the
 * command the dialog built through the editor. Nothing happens without an editor or when the
 * dialog is cancelled.
 */
using GarreTix.Common.TextRendering;
using GarreTix.Controls.FormattedTextBox;
using ElleRen.Core.CommandProcessing;
using ElleRen.Forms.ProjectDocumenting.Dialogs;
using IFormattedTextEditor = GarreTix.Controls.FormattedTextBox.IFormattedTextEditor;

namespace ElleRen.Actions.Format;

public class ParagraphBordersAndBackgroundAction : ApplicationAction
{
	public ParagraphBordersAndBackgroundAction(CommandContext context)
		: base(context)
	{
	}

	protected override void PerformAction()
	{
		IFormattedTextEditor textEditor = base.Context.TextEditor;
		if (textEditor != null)
		{
			using BordersForm bordersForm = new BordersForm(textEditor.Content, textEditor.SelectionFrom, textEditor.SelectionLength);
			if (bordersForm.ShowDialog(base.Context.TextEditor.ParentForm) == DialogResult.OK)
			{
				textEditor.ExecuteCommand(bordersForm.ResultCommand);
			}
		}
	}
}
