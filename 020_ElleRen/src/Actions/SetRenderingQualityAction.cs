/*
 * Stores the chosen rendering quality in the user settings, then pushes settings to owned forms
 * and redraws the active window so the change shows.
 */
namespace ElleRen.Actions
{
    using ElleRen.Core;
    using ElleRen.Core.CommandProcessing;
    using ElleRen.Core.Projecting;
    using ElleRen.Core.Projecting.Settings;

    public class SetRenderingQualityAction : ApplicationAction
    {
        private RenderingQuality quality;

        public SetRenderingQualityAction(CommandContext context, RenderingQuality quality)
            : base(context)
        {
            this.quality = quality;
        }

        protected override void PerformAction()
        {
            Properties.Settings.Default.RenderingQuality = this.quality;
            // Anti-aliasing follows the quality: it is off only when the quality's underlying
            // value is zero.
            Properties.Settings.Default.RenderingAntiAliasing = this.quality != 0;
            this.Context.Processor.MainApplicationForm.UpdateSettingsInOwnedForms();
            this.Context.Processor.MainApplicationForm.InvalidateActiveWindow(false);
        }
    }
}
