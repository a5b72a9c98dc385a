/*
 * Opens the style set editor for the project's current style set as a non-modal MDI child of the
 * main window.
 */
using System.Windows.Forms;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;
using ElleRen.Dialogs.Styles;

namespace ElleRen.Actions.StyleSets
{
    public class EditStyleSetAction : ApplicationAction
    {
        public EditStyleSetAction(CommandContext context) : base(context)
        {
        }

        protected override void PerformAction()
        {
            if (Context.Project == null)
                return;

            // Nothing opens when there is no project or when the main application form is not a
            // MainForm.
            if (Context.Processor.MainApplicationForm is MainForm mainForm)
            {
                var formEditor = new StyleSetEditorForm(mainForm, Context.Project.StyleSet, false, false, true);
                formEditor.MdiParent = mainForm;
                formEditor.Show();
            }
        }
    }
}
