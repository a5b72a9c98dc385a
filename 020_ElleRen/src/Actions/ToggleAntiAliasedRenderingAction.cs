/*
 * Flips anti-aliasing without changing the stored rendering quality, then updates owned forms and
 * redraws the active window. A later SetRenderingQualityAction overrides this choice.
 */
namespace ElleRen.Actions
{
    using ElleRen.Core;
    using ElleRen.Core.CommandProcessing;
    using ElleRen.Core.Projecting;
    using ElleRen.Core.Projecting.Settings;

    public class ToggleAntiAliasedRenderingAction : ApplicationAction
    {
        public ToggleAntiAliasedRenderingAction(CommandContext context)
            : base(context)
        {
        }

        protected override void PerformAction()
        {
            Properties.Settings.Default.RenderingAntiAliasing = !Properties.Settings.Default.RenderingAntiAliasing;
            this.Context.Processor.MainApplicationForm.UpdateSettingsInOwnedForms();
            this.Context.Processor.MainApplicationForm.InvalidateActiveWindow(false);
        }
    }
}
