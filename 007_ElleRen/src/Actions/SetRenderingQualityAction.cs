/*
 * Stores the chosen rendering quality, turns anti-aliasing off only for HighSpeed, then pushes the
 * settings to owned forms and repaints the active window; the settings are not saved here.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting.Settings;
using ElleRen.Properties;

namespace ElleRen.Actions
{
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
            Settings.Default.RenderingQuality = quality;
            // For example, HighSpeed gives false and every other quality gives true.
            Settings.Default.RenderingAntiAliasing = quality != RenderingQuality.HighSpeed;
            Context.Processor.MainApplicationForm.UpdateSettingsInOwnedForms();
            Context.Processor.MainApplicationForm.InvalidateActiveWindow(false);
        }
    }
}
