/*
 * Duplicates the current diagram through a dialog. On OK, the main window navigates to the result;
 * nothing happens without a current diagram.
 */
using System.Windows.Forms;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Duplicating;
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions.Diagrams
{
    public class DuplicateDiagramAction  : ApplicationAction
    {
        public DuplicateDiagramAction(CommandContext context) : base(context)
        {
        }

        protected override void PerformAction()
        {
            var form = (MainForm) Context.Processor.MainApplicationForm;
            Diagram diagram = Context.Diagram;
            if(diagram!=null)
            {
                var dialog = new DiagramDuplicationForm(diagram);
                if(dialog.ShowDialog(form)==DialogResult.OK)
                {
                    // If the dialog produced a relationship diagram, it is opened first and the
                    // duplicate second, so the duplicate is the last one navigated to.
                    if(dialog.RelationshipDiagram != null)
                        form.NavigateToFolderOrDiagram(dialog.RelationshipDiagram.Uid);
                    form.NavigateToFolderOrDiagram(dialog.DuplicatedDiagram.Uid);
                }
            }
        }
    }
}
