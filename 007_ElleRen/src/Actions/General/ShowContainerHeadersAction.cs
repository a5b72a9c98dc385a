/*
 * Flips the ShowContainerHeaders setting, pushes it to the main form's owned forms and invalidates
 * the active window so it redraws.
 */
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions.General;

public class ShowContainerHeadersAction : ApplicationAction
{
	public ShowContainerHeadersAction(CommandContext context)
		: base(context)
	{
	}

	protected override void PerformAction()
	{
		// The setting is flipped first, so the owned forms and the redraw see the new value.
		Properties.Settings.Default.ShowContainerHeaders = !Properties.Settings.Default.ShowContainerHeaders;
		base.Context.Processor.MainApplicationForm.UpdateSettingsInOwnedForms();
		base.Context.Processor.MainApplicationForm.InvalidateActiveWindow(false);
	}
}
