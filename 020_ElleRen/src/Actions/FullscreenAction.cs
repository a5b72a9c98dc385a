/*
 * Asks the main form to switch its fullscreen state; nothing happens when the application's main
 * form is not a MainForm.
 */
using ElleRen.Core.CommandProcessing;
namespace ElleRen.Actions
{
	public class FullscreenAction : ApplicationAction
	{
		public FullscreenAction(CommandContext context)
			: base(context)
		{
		}
		protected override void PerformAction()
		{
			MainForm mainForm = Context.Processor.MainApplicationForm as MainForm;
			if (mainForm != null)
			{
				mainForm.SwitchFullscreen();
			}
		}
	}
}
