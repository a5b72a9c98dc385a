/*
 * Moves a diagram between owners as an undoable command. Execute records the diagram's current
 * owner, detaches the diagram from it and adds it to the target folder. Undo detaches it again and
 * gives it back to the recorded owner. Redo simply reruns Execute.
 */
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands
{
    /// <summary>
    /// Moves a diagram from its folder (or the element that nests it) into another folder; undo
    /// puts it back where it was.
    /// </summary>
    public class MoveDiagramToFolderCommand : Command, IProjectTreeChangeCommand
    {
        private readonly Project project;
        private readonly Folder targetFolder;
        private IDiagramOwner oldOwner;

        public Diagram Diagram
        {
            get { return (Diagram)Parameter; }
        }

        public Folder TargetFolder
        {
            get { return targetFolder; }
        }

        public MoveDiagramToFolderCommand(Project project, Diagram diagram, Folder targetFolder)
            : base(diagram)
        {
            this.project = project;
            this.targetFolder = targetFolder;
        }

        public override Command Execute()
        {
            // Read before anything changes, so Undo knows where the diagram came from; a Redo
            // reads it again after Undo has restored it.
            oldOwner = Diagram.Owner;
            Detach();
            targetFolder.AddDiagram(Diagram);
            return this;
        }

        public override void Undo()
        {
            Detach();
            // Only a folder or model element owner is given the diagram back; the Detach above has
            // already taken it from its current owner.
            if (oldOwner is Folder folder)
                folder.AddDiagram(Diagram);
            else if (oldOwner is IModelElement element)
                element.AddNestedDiagrams(new[] { Diagram });
        }

        public override void Redo()
        {
            Execute();
        }

        private void Detach()
        {
            if (Diagram.Owner is Folder folder)
                folder.RemoveNestedDiagram(Diagram);
            else if (Diagram.Owner is IModelElement element)
                element.NestedDiagrams.Remove(Diagram);
        }
    }
}
