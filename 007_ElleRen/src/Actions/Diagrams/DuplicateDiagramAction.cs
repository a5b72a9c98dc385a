/*
 * Opens a modal duplication form for the current diagram. On OK with a duplicate created, it
 * navigates first to the relationship diagram if one was produced, then to the duplicate. The
 * duplicate is therefore the one shown last.
 */
using ElleRen.Core.CommandProcessing;
using System.Windows.Forms;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Duplicating;

namespace ElleRen.Actions.Diagrams
{
    public class DuplicateDiagramAction : ApplicationAction
    {
        public DuplicateDiagramAction(CommandContext context)
            : base(context)
        { }

        protected override void PerformAction()
        {
            // The null-conditional operator makes a null Context give a null diagram, which ends
            // the action.
            Diagram diagram = Context?.Diagram;
            MainForm mainForm;
            // mainForm is assigned inside the condition, so the dialog opens only when both the
            // diagram and a MainForm exist.
            if (diagram != null && (mainForm = Context.Processor.MainApplicationForm as MainForm) != null)
                using (DiagramDuplicationForm form = new DiagramDuplicationForm(diagram))
                    if (form.ShowDialog(mainForm) == DialogResult.OK && form.DuplicatedDiagram != null)
                    {
                        if (form.RelationshipDiagram != null)
                            mainForm.NavigateToFolderOrDiagram(form.RelationshipDiagram.Uid, false);
                        mainForm.NavigateToFolderOrDiagram(form.DuplicatedDiagram.Uid, false);
                    }
        }
    }
}
