/*
 * Flips the setting for showing creators and participants, then refreshes the settings in the main
 * window's owned forms and invalidates the active window.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.Properties;

namespace ElleRen.Actions.Forms
{
    public class ShowCreatorsAndParticipantsAction : ApplicationAction
    {
        #region Constructors
        public ShowCreatorsAndParticipantsAction(CommandContext context)
            : base(context)
        {
        }
        #endregion

        #region Public Methods

        protected override void PerformAction()
        {
            // Reading and writing the same flag means that repeated runs alternate between showing
            // and hiding.
            Settings.Default.ShowCreatorsAndParticipants = !Settings.Default.ShowCreatorsAndParticipants;
            Context.Processor.MainApplicationForm.UpdateSettingsInOwnedForms();
            Context.Processor.MainApplicationForm.InvalidateActiveWindow(false);
        }
        #endregion
    }
}
