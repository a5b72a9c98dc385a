/*
 * Builds a diagram command string and passes it to the inherited InsertCommand, which inserts it
 * into the text editor. In template edit mode the command uses the plain Diagram prefix with no
 * id. Otherwise it needs a diagram id, either given to the constructor or picked in a
 * single-select dialog of existing diagrams. If no id is obtained, nothing is inserted.
 */
using GarreTix.Common.Commands;
using GarreTix.Controls.FormattedTextBox;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.CommandProcessing.Actions.Format;
using ElleRen.Dialogs.Diagrams;
using IFormattedTextEditor = GarreTix.Controls.FormattedTextBox.IFormattedTextEditor;

namespace ElleRen.Actions.Format;

public class InsertDiagramTemplateCommandAction : InsertDynamicTextAction
{
	private readonly string diagramCommand;

	private string? diagramId;

	public InsertDiagramTemplateCommandAction(CommandContext context, string command, string? diagramId = null)
		: base(context, "")
	{
		this.diagramId = diagramId;
		diagramCommand = command;
	}

	protected override void PerformAction()
	{
		IFormattedTextEditor textEditor = base.Context.TextEditor;
		if (textEditor.IsTemplateEditMode)
		{
			base.Command = "Diagram." + diagramCommand;
		}
		else
		{
			if (string.IsNullOrWhiteSpace(diagramId))
			{
				using ExistingDiagramsForm existingDiagramsForm = new ExistingDiagramsForm(base.Context.Project, multiSelect: false)
				{
					Owner = (base.Context.Processor.MainApplicationForm as Form)
				};
				if (existingDiagramsForm.ShowDialog() == DialogResult.OK)
				{
					// The picked id is kept in the field, so a later run of this instance reuses
					// it and shows no dialog.
					diagramId = existingDiagramsForm.SelectedDiagrams.FirstOrDefault()?.Uid;
				}
			}
			if (string.IsNullOrWhiteSpace(diagramId))
			{
				return;
			}

			// For example, id d1 and command Name give Diagram(d1).Name.
			base.Command = "Diagram(" + diagramId + ")." + diagramCommand;
		}
		InsertCommand();
	}
}
