/*
 * Changes which type set a diagram uses by default, identified by name, with undo and redo. The
 * old name is read in SpecificExecute, SpecificUndo writes it back, and SpecificRedo reapplies the
 * new name without reading the current one again.
 */
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    public class SetDiagramTypeSetCommand : Commands.BaseCommands.ChangeTrackedCommand
    {
        private string oldDefaultTypeSet;
        private string newDefaultTypeSet;
        private Diagram diagram;
        public Diagram Diagram
        {
            get { return diagram; }
        }

        public SetDiagramTypeSetCommand(Diagram diagram, string newDefaultTypeSet)
            : base(diagram)
        {
            this.diagram = diagram;
            this.newDefaultTypeSet = newDefaultTypeSet;
        }

        protected override void SpecificExecute()
        {
            // This read must come first, because assigning before it would lose the name that undo
            // has to restore.
            oldDefaultTypeSet = Diagram.DefaultTypeSetName;
            Diagram.DefaultTypeSetName = newDefaultTypeSet;
        }

        protected override void SpecificUndo()
        {
            Diagram.DefaultTypeSetName = oldDefaultTypeSet;
        }

        protected override void SpecificRedo()
        {
            Diagram.DefaultTypeSetName = newDefaultTypeSet;
        }
    }
}
