/*
 * Switches the diagram's current layer, and switches it back by swapping the stored layer each
 * time Execute runs.
 */
using ElleRen.Projecting;

namespace ElleRen.Commands
{
    class SetActiveLayerCommand : Command
    {
        DiagramLayer previousActiveLayer;
        internal DiagramLayer PreviousActiveLayer
        {
            get { return previousActiveLayer; }
            private set { previousActiveLayer = value; }
        }
        DiagramLayer newActiveLayer;

        internal DiagramLayer NewActiveLayer
        {
            get { return newActiveLayer; }
            set { newActiveLayer = value; }
        }
        public Diagram Diagram
        {
            get { return (Diagram)Parameter; }
        }

        public SetActiveLayerCommand (Diagram diagram, DiagramLayer layer)
            : base(diagram)
        {
            newActiveLayer = layer;
        }

        public override Command  Execute()
        {
 	        // PreviousActiveLayer ends up holding whichever layer was current before the latest
 	        // call.
 	        PreviousActiveLayer = Diagram.CurrentLayer;
            Diagram.CurrentLayer = NewActiveLayer;
            // Storing the old layer as the new target makes the next Execute restore it, which is
            // why Undo and Redo both just call Execute and must alternate.
            NewActiveLayer = PreviousActiveLayer;
            return this;
        }
        public override void Undo()
        {
            Execute();
        }
        public override void Redo()
        {
            Execute();
        }
    }
}
