/*
 * Flips the diagram-paper setting, pushes the settings to owned forms and repaints the canvas, so
 * running the action twice restores the original display.
 */
namespace ElleRen.Actions
{
    using ElleRen.Core;
    using ElleRen.Core.CommandProcessing;
    using ElleRen.Core.Projecting;

    public class ShowPaperAction : ApplicationAction
    {
        public ShowPaperAction(CommandContext context)
            : base(context)
        {
        }

        protected override void PerformAction()
        {
            Properties.Settings.Default.ShowDiagramPaper = !Properties.Settings.Default.ShowDiagramPaper;
            this.Context.Processor.MainApplicationForm.UpdateSettingsInOwnedForms();
            this.Context.Processor.Canvas.Invalidate();
        }
    }
}
