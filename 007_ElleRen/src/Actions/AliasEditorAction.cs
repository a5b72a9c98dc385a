using ElleRen.Core.CommandProcessing;
using ElleRen.Forms.Aliases;

namespace ElleRen.Actions
{
    /// <summary>
    /// Defines a <see cref="ApplicationAction"/> for opening the alias editor.
    /// </summary>
    public class AliasEditorAction : ApplicationAction
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AliasEditorAction"/> class.
        /// </summary>
        /// <param name="context">The command context.</param>
        public AliasEditorAction(CommandContext context)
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
                if (ssidMainForm.FindAndActivateMdiChild(typeof(ElementAliasesForm)))
                    return;

                ElementAliasesForm aliasForm = new ElementAliasesForm(ssidMainForm, Context.Project);
                // The editor opens as an MDI child of the main form and is not modal, so the
                // action returns at once.
                aliasForm.MdiParent = ssidMainForm;
                aliasForm.Show();
            }
        }
    }
}
