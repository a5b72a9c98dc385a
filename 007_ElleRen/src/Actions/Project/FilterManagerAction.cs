/*
 * Shows the filter manager as an MDI child of the main form. If FindAndActivateMdiChild finds one
 * already open, that one is used. Otherwise a new one is created and shown.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Forms.Filters;

namespace ElleRen.Actions.Project;

public class FilterManagerAction : ApplicationAction
{
	public FilterManagerAction(CommandContext context)
		: base(context)
	{
	}

	protected override void PerformAction()
	{
		MainForm mainForm = (MainForm)base.Context.Processor.MainApplicationForm;
		if (!mainForm.FindAndActivateMdiChild(typeof(FilterManagerForm)))
		{
			FilterManagerForm filterManagerForm = new FilterManagerForm(mainForm, base.Context.Project);
			filterManagerForm.MdiParent = mainForm;
			filterManagerForm.Show();
		}
	}
}
