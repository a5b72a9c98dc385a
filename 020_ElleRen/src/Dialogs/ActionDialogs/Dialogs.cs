/*
 * Both helpers open a modal project dialog for a diagram element's model element and act only when
 * the user confirms with OK. The existing-diagram helper links a chosen diagram and reports
 * success as a bool. The new-diagram helper creates a diagram of the chosen type and returns it,
 * or null on cancel.
 */
using GarreTixEnumerations;
using ElleRen.Core;
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands;
using ElleRen.Diagraming;
using ElleRen.Dialogs.Diagrams;
using ElleRen.Dialogs.ElementActions;
using ElleRen.Core.Localization;

namespace ElleRen.Dialogs.ActionDialogs
{
    public static class Dialogs
    {
        public static bool ShowAssociateDiagramDialog(Project project, IConcreteDiagramElement element)
        {
            ExistingDiagramsForm existingDiagramsForm = new ExistingDiagramsForm(project);
            existingDiagramsForm.ShowDialog();
            // DialogResult is read after ShowDialog returns. Any result other than OK leaves the
            // project untouched.
            if (existingDiagramsForm.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                Diagram oldDiagram = existingDiagramsForm.SelectedDiagram;
                // The command goes through project.Execute rather than changing the element
                // directly, so the link is made by the project's command machinery.
                project.Execute(new AssignExistingDiagramCommand(project, element.ParentDiagram, oldDiagram, element.ModelElement));
                return true;
            }
            else
            {
                return false;
            }
        }

        public static Diagram ShowAssociateNewDiagramDialog(Project project, IConcreteDiagramElement element)
        {
            NewDiagramForm newDiagramForm = new NewDiagramForm(element.ParentDiagram.Folder);
            newDiagramForm.ShowDialog();
            if (newDiagramForm.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                // The new diagram is created in the same folder as the element's parent diagram.
                // Its type comes from the form, so nothing is created if the user cancels.
                Diagram newDiagram = DiagramExtension.CreateDiagram(element.ParentDiagram.Folder, newDiagramForm.ResultDiagramType);
                project.Execute(new AssociateDiagramCommand(project, element.ParentDiagram, newDiagram, element.ModelElement));
                return newDiagram;
            }
            else
            {
                return null;
            }
        }
    }
}
