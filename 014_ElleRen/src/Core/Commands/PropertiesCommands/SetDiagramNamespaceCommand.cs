/*
 * Changes a diagram's namespace string with undo and redo. SpecificUndo restores the value held in
 * oldNamespace, and SpecificRedo writes newNamespace directly without reading the current value.
 */
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    public class SetDiagramNamespaceCommand : Commands.BaseCommands.ChangeTrackedCommand
    {
        private string oldNamespace;
        private string newNamespace;
        private Diagram diagram;
        public Diagram Diagram
        {
            get { return diagram; }
        }

        public SetDiagramNamespaceCommand(Diagram diagram, string newNamespace)
            : base(diagram)
        {
            this.diagram = diagram;
            // Holds the namespace at construction; SpecificExecute overwrites it with the value
            // current when the command runs, and that later value is the one undo restores.
            this.oldNamespace = diagram.Namespace;
            this.newNamespace = newNamespace;
        }

        protected override void SpecificExecute()
        {
            oldNamespace = Diagram.Namespace;
            Diagram.Namespace = newNamespace;
        }

        protected override void SpecificUndo()
        {
            Diagram.Namespace = oldNamespace;
        }

        protected override void SpecificRedo()
        {
            Diagram.Namespace = newNamespace;
        }
    }
}
