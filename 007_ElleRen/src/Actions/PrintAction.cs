using ElleRen.Core.CommandProcessing;
using ElleRen.Dialogs.Print;

namespace ElleRen.Actions
{
    /// <summary>
    /// Prints the project.
    /// </summary>
    public class PrintAction : ApplicationAction
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PrintAction"/> class.
        /// </summary>
        /// <param name="context">The command context.</param>
        public PrintAction(CommandContext context) : base(context) { }

        /// <summary>
        /// Called when this <see cref="ApplicationAction"/> is executed.
        /// </summary>
        protected override void PerformAction()
        {
            // Nothing can be printed without an open project, so the action exits before looking
            // at any window.
            if (Context.Project == null)
                return;
            
            MainForm ssidMainForm = Context.Processor.MainApplicationForm as MainForm;
            if (ssidMainForm != null)
            {
                // A window that knows how to print itself opens its own print dialog; otherwise
                // the whole project is printed through PrintForm.
                if (ssidMainForm.LastActivatedForm is GarreTix.Common.Gui.Resizing.IPrintableForm)
                {
                    ((GarreTix.Common.Gui.Resizing.IPrintableForm)ssidMainForm.LastActivatedForm).PrintDialog();
                }
                else
                {                                
                    if (Context.Project != null)
                    {
                        // The dialog is disposed when it closes, so its print settings last only
                        // for this call.
                        using (PrintForm form = new PrintForm(Context.Project))
                        {
                            form.ShowDialog(ssidMainForm);
                        }
                    }
                }
            }
        }
    }
}
