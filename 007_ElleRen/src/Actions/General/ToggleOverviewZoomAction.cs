/*
 * Flips the OverviewZoom setting and pushes it to forms owned by the main form, without
 * invalidating the active window.
 */
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions.General;

public class ToggleOverviewZoomAction : ApplicationAction
{
	public ToggleOverviewZoomAction(CommandContext context)
		: base(context)
	{
	}

	protected override void PerformAction()
	{
		Properties.Settings.Default.OverviewZoom = !Properties.Settings.Default.OverviewZoom;
		base.Context.Processor.MainApplicationForm.UpdateSettingsInOwnedForms();
	}
}
