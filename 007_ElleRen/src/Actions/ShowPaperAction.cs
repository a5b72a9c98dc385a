/*
 * Flips the stored show-diagram-paper setting, pushes it to the owned forms and repaints the
 * canvas.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Forms;
using ElleRen.Core;
using ElleRen;
using ElleRen.Resources;

namespace ElleRen.Actions
{
	public class ShowPaperAction : ApplicationAction
	{
		public ShowPaperAction(CommandContext context)
			: base(context)
		{ }

		protected override void PerformAction()
		{
			Properties.Settings.Default.ShowDiagramPaper = !Properties.Settings.Default.ShowDiagramPaper;
			Context.Processor.MainApplicationForm.UpdateSettingsInOwnedForms();
			Context.Processor.Canvas.Invalidate();
			// Paper mode also refreshes the window tab switch, which the borders toggle does not.
			Context.Processor.MainApplicationForm.UpdateWindowsTabSwitch();
		}
	}
}
