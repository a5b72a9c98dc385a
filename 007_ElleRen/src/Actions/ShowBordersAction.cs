/*
 * Flips the stored show-diagram-borders setting, pushes the settings to the forms owned by the
 * main form, and invalidates the canvas so it repaints.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Forms;
using ElleRen.Core;
using ElleRen;
using ElleRen.Resources;

namespace ElleRen.Actions
{
	public class ShowBordersAction : ApplicationAction
	{
		public ShowBordersAction(CommandContext context)
			: base(context)
		{ }

		protected override void PerformAction()
		{
			// Each run inverts the current value, so two runs restore the original.
			Properties.Settings.Default.ShowDiagramBorders = !Properties.Settings.Default.ShowDiagramBorders;
			Context.Processor.MainApplicationForm.UpdateSettingsInOwnedForms();
			Context.Processor.Canvas.Invalidate();
		}
	}
}
