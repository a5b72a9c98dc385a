using ElleRen.Core.CommandProcessing;
using ElleRen.Forms.Aliases;

namespace ElleRen.Actions
{
    /// <summary>
    /// Defines a <see cref="ApplicationAction"/> for opening the alias manager.
    /// </summary>
    public class AliasManagerAction : ApplicationAction
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AliasManagerAction"/> class.
        /// </summary>
        /// <param name="context">The command context.</param>
        public AliasManagerAction(CommandContext context)
            : base(context)
        {
        }

        /// <summary>
        /// Called when this <see cref="ApplicationAction"/> is executed.
        /// </summary>
        protected override void PerformAction()
        {
            MainForm ssidMainForm = Context.Processor.MainApplicationForm as MainForm;
            if (ssidMainForm != null)
            {
                // If the form is already opened, just focus on it
                if (ssidMainForm.FindAndActivateMdiChild(typeof(AliasManagementForm)))
                    return;

                AliasManagementForm aliasForm = new AliasManagementForm(ssidMainForm, Context.Project);
                // The manager opens as an MDI child and is not modal, so it stays open alongside
                // the diagrams.
                aliasForm.MdiParent = ssidMainForm;
                aliasForm.Show();
            }
        }
    }
}
