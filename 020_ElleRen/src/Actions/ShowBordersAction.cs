/*
 * Flips the diagram-border setting, pushes the settings to owned forms and repaints the canvas, so
 * running the action twice restores the original display.
 */
namespace ElleRen.Actions
{
    using ElleRen.Core;
    using ElleRen.Core.CommandProcessing;
    using ElleRen.Core.Projecting;

    public class ShowBordersAction : ApplicationAction
    {
        public ShowBordersAction(CommandContext context)
            : base(context)
        {
        }

        protected override void PerformAction()
        {
            Properties.Settings.Default.ShowDiagramBorders = !Properties.Settings.Default.ShowDiagramBorders;
            this.Context.Processor.MainApplicationForm.UpdateSettingsInOwnedForms();
            this.Context.Processor.Canvas.Invalidate();
        }
    }
}
