/*
 * Opens or reuses one find/replace window per main form. The window is kept in the main form's
 * CurrentFindForm; when it is missing or disposed, a new modeless one is created for the current
 * project, folder and diagram, and otherwise the existing one is switched to the requested mode
 * and brought to the front.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Dialogs.Searching;

namespace ElleRen.Actions
{
    public class FindAction : ApplicationAction
    {
        /// <summary>
        /// True opens the window in replace mode, false in find mode.
        /// </summary>
        private bool replace;

        public FindAction(CommandContext context, bool replace)
            : base(context)
        {
            this.replace = replace;
        }

        protected override void PerformAction()
        {
            MainForm mainForm = Context.Processor.MainApplicationForm as MainForm;

            if (mainForm != null)
            {
                FindForm findForm = mainForm.CurrentFindForm;

                if (findForm == null || findForm.IsDisposed)
                {
                    findForm = new FindForm(mainForm, Context.Project, Context.Processor.ContextFolder, Context.Processor.ContextDiagram, replace);
                    findForm.Owner = mainForm;
                    findForm.Show(mainForm);
                }
                else
                {
                    findForm.IsReplaceMode = replace;
                    findForm.Activate();
                }

                mainForm.CurrentFindForm = findForm;
            }
        }
    }
}
