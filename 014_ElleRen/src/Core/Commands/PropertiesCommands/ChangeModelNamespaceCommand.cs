/*
 * Changes a folder's namespace as an undoable command. When the project tracks changes, it also
 * marks every element in the folder as changed. The change-tracking state of those elements is
 * saved before they are marked, so undo can put back both the namespace and the earlier state.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    public class ChangeModelNamespaceCommand : ChangeTrackedCommand
    {
        ChangeTrackingStateMemento changeTrackingMemento;

        private string oldNamespace;
        private string newNamespace;

        private Folder folder;

        public Folder Folder
        {
            get { return folder; }
        }

        public ChangeModelNamespaceCommand(Folder folder, string newNamespace)
            : base(folder)
        {
            this.folder = folder;
            this.newNamespace = newNamespace;
        }

        protected override void SpecificExecute()
        {
            oldNamespace = Folder.Namespace;
            Folder.Namespace = this.newNamespace;
            MarkDependantChanges();
        }

        private void MarkDependantChanges()
        {
            // Without tracked changes nothing is marked and no memento is taken, so undo only
            // restores the namespace.
            if(Folder.Project.TrackedChanges)
            {
                changeTrackingMemento = ChangeTrackingStateMemento.SaveState(Folder.Elements.Select(x => x.Base));
                foreach (ModelElement element in Folder.Elements)
                {
                    element.MarkAsChanged();
                }
            }
        }

        protected override void SpecificUndo()
        {
            Folder.Namespace = oldNamespace;

            if (changeTrackingMemento != null)
            {
                changeTrackingMemento.RestoreState();
            }
        }

        protected override void SpecificRedo()
        {
            Folder.Namespace = newNamespace;            
            // Redo takes a fresh memento before marking again, replacing the one taken at execute.
            MarkDependantChanges();
        }
    }
}
