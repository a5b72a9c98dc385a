/*
 * Builds an element command string and passes it to the inherited InsertCommand. In template edit
 * mode it uses the plain Element prefix. Otherwise it needs an element id, either from the
 * constructor or from a picker dialog that also supplies the parent diagram id. When no element id
 * is obtained, the action returns without inserting.
 */
using GarreTix.Common.Commands;
using GarreTix.Controls.FormattedTextBox;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.CommandProcessing.Actions.Format;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Pickers;
using IFormattedTextEditor = GarreTix.Controls.FormattedTextBox.IFormattedTextEditor;

namespace ElleRen.Actions.Format;

public class InsertElementTemplateCommandAction : InsertDynamicTextAction
{
	private readonly string elementCommand;

	private string? elementId;

	private string? parentDiagramId;

	public InsertElementTemplateCommandAction(CommandContext context, string command, string? elementId = null, string? parentDiagramId = null)
		: base(context, "")
	{
		elementCommand = command;
		this.elementId = elementId;
		this.parentDiagramId = parentDiagramId;
	}

	protected override void PerformAction()
	{
		IFormattedTextEditor textEditor = base.Context.TextEditor;
		if (textEditor.IsTemplateEditMode)
		{
			base.Command = "Element." + elementCommand;
		}
		else
		{
			if (string.IsNullOrWhiteSpace(elementId))
			{
				using ElementPickerForm elementPickerForm = new ElementPickerForm(base.Context.Project, true)
				{
					Owner = (base.Context.Processor.MainApplicationForm as Form)
				};
				// The picker is shown only when no element id was given. In that case it sets both
				// ids, and the parent diagram id it supplies replaces the one passed to the
				// constructor.
				if (elementPickerForm.ShowDialog() == DialogResult.OK)
				{
					elementId = ((IIdentifiable)elementPickerForm.SelectedDiagramElement).Uid;
					parentDiagramId = elementPickerForm.SelectedDiagramElement.ParentDiagram.Uid;
				}
			}
			if (string.IsNullOrWhiteSpace(elementId))
			{
				return;
			}
			// With element e1 and no parent the result is Element(e1).X. With parent d1 it is
			// Element(e1,d1).X.
			if (string.IsNullOrWhiteSpace(parentDiagramId))
			{
				base.Command = "Element(" + elementId + ")." + elementCommand;
			}
			else
			{
				base.Command = "Element(" + elementId + "," + parentDiagramId + ")." + elementCommand;
			}
		}
		InsertCommand();
	}
}
