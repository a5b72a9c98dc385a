/*
 * Opens a table dialog for the table the editor reports as active. On OK it executes the command
 * the dialog produced. It does nothing without an editor or an active table.
 */
using GarreTix.Common.TextRendering.Objects;
using GarreTix.Controls.FormattedTextBox;
using ElleRen.Core.CommandProcessing;
using ElleRen.Forms.ProjectDocumenting.Dialogs;
using IFormattedTextEditor = GarreTix.Controls.FormattedTextBox.IFormattedTextEditor;

namespace ElleRen.Actions.Format;

public class TablePropertiesAction : ApplicationAction
{
	public TablePropertiesAction(CommandContext context)
		: base(context)
	{
	}

	protected override void PerformAction()
	{
		IFormattedTextEditor textEditor = base.Context.TextEditor;
		if (textEditor != null)
		{
			TableObject activeTable = textEditor.GetActiveTable();
			if (activeTable != null)
			{
				using TableForm tableForm = new TableForm(activeTable);
				if (tableForm.ShowDialog(base.Context.TextEditor.ParentForm) == DialogResult.OK)
				{
					textEditor.ExecuteCommand(tableForm.ResultCommand);
				}
			}
		}
	}
}
