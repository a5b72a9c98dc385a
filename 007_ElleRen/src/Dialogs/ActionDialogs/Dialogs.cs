/*
 * WinForms helpers that let the user link diagram elements to existing or newly created diagrams,
 * or add a nested diagram to one element. Each one shows a modal form owned by `parentForm` and
 * acts only when the form returns OK. Changes are applied as commands passed to `project.Execute`
 * rather than by editing the model directly. New diagrams come from
 * `DiagramExtension.CreateDiagram`, which also records their type in the usage counter.
 */
using GarreTix.Common.Commands;
using ElleRen.Core.Commands;
using ElleRen.Core.Diagrams.UmlDiagrams;
using ElleRen.Core.Projecting;
using ElleRen.Diagraming;

namespace ElleRen.Dialogs.ActionDialogs
{
    public static class Dialogs
    {
        /// <summary>
        /// Returns true only when the user confirmed; `setSingleDiagram` is passed unchanged to
        /// every `AssignExistingDiagramCommand`.
        /// </summary>
        public static bool ShowAssociateDiagramDialog(Project project, IList<IConcreteDiagramElement> elements, System.Windows.Forms.Form parentForm,
            bool setSingleDiagram = false)
        {
            using (var dialog = new Diagrams.ExistingDiagramsForm(project, true))
            {
                dialog.Owner = parentForm;
                dialog.ShowDialog();
                if (dialog.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    var newDiagrams = dialog.SelectedDiagrams;
                    // Builds one `AssignExistingDiagramCommand` per element, each using that
                    // element's own parent diagram. They are wrapped in a single combined command,
                    // so one `Execute` applies them together.
                    var commands = CombinedCommand.Create("AssociateExistingDiagrams",
                        (element) => new AssignExistingDiagramCommand(project, element.ParentDiagram, newDiagrams, element.ModelElement, setSingleDiagram),
                        elements);
                    project.Execute(commands);

                    return true;
                }
            }

            return false;
        }

        public static Core.Projecting.Diagram? ShowAssociateNewDiagramDialog(Project project, IList<IConcreteDiagramElement> elements,
            System.Windows.Forms.Form parentForm)
        {
            var selectedDiagram = elements.FirstOrDefault()?.ParentDiagram;
            // The first element's diagram decides the folder, falling back to the project's first
            // folder. With no elements and no folders, null is returned without showing a dialog.
            var folder = selectedDiagram?.GetOwningFolder() ?? project.Folders.FirstOrDefault();

            if (folder == null)
                return null;

            using var dialog = new Diagrams.NewDiagramForm(folder);
            dialog.Owner = parentForm;
            dialog.ShowDialog();
            if (dialog.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                // An owner chosen in the dialog takes precedence over the folder the dialog was
                // opened with.
                var diagramOwner = dialog.DiagramOwner ?? folder;
                var newDiagram = DiagramExtension.CreateDiagram(diagramOwner, dialog.ResultDiagramType);

                // `CreateDiagram` yields null for a type without a main type or a failed
                // construction. In that case no association commands are executed.
                if (newDiagram == null)
                    return null;

                var commands = CombinedCommand.Create("AssociateNewDiagram",
                    (element) => new AssociateDiagramCommand(project, element.ParentDiagram, newDiagram, element.ModelElement),
                    elements);
                project.Execute(commands);

                return newDiagram;
            }

            return null;
        }

        internal static Core.Projecting.Diagram? ShowAddNewNestedDiagramDialog(Project project, IConcreteDiagramElement element, System.Windows.Forms.Form parentForm)
        {
            using (var dialog = new Diagrams.NewDiagramForm(element.ParentDiagram.GetOwningFolder()))
            {
                dialog.Owner = parentForm;
                dialog.ShowDialog();
                if (dialog.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    // Falls back to the project's first folder when the element's diagram has no
                    // owning folder.
                    var newDiagram = DiagramExtension.CreateDiagram(element.ParentDiagram.GetOwningFolder()
                        ?? element.Project.Folders.FirstOrDefault()!, dialog.ResultDiagramType);
                    // A state machine created as a nested diagram is switched to the submachine
                    // kind before it is attached.
                    if(newDiagram is UmlStateMachineDiagram diag)
                        diag.Kind = StateMachineKind.Submachine;
                    project.Execute(new AddNestedDiagramCommand(project, newDiagram, element.ModelElement));

                    return newDiagram;
                }
                else
                {
                    return null;
                }
            }
        }
    }
}
