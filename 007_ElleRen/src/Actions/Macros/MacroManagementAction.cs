/*
 * Shows the macro management window as an MDI child of the main form, and activates an existing
 * one instead of creating a second window.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Forms.Macro;

namespace ElleRen.Actions.Macros;

public class MacroManagementAction(CommandContext context)
			: ApplicationAction(context)
{
	protected override void PerformAction()
	{
		MainForm mainForm = (MainForm)this.Context.Processor.MainApplicationForm!;
		if (!mainForm.FindAndActivateMdiChild(typeof(MacroManagementForm)))
		{
			MacroManagementForm form = new(mainForm);
			form.MdiParent = mainForm;
			form.Show();
		}
	}
}
