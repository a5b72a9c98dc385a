/*
 * Switches a diagram's current layer. Each Execute swaps the diagram's current layer with
 * NewActiveLayer, so Undo and Redo simply call Execute again.
 */
using ElleRen.Projecting;

namespace ElleRen.Commands {
    public class SetActiveLayerCommand : Command {
        private DiagramLayer previousActiveLayer;
        public DiagramLayer PreviousActiveLayer {
            get { return previousActiveLayer; }

            private set { previousActiveLayer = value; }
        }

        private DiagramLayer newActiveLayer;
        public DiagramLayer NewActiveLayer {
            get { return newActiveLayer; }
            set { newActiveLayer = value; }
        }

        public Diagram Diagram {
            get { return (Diagram)Parameter; }
        }

        public SetActiveLayerCommand(Diagram diagram, DiagramLayer layer)
            : base(diagram) {
            this.newActiveLayer = layer;
        }

        public override Command Execute() {
            // Example: the current layer is A and NewActiveLayer is B. After this run the current
            // layer is B and NewActiveLayer is A, so the next call, an Undo, restores A and stores
            // B again.
            PreviousActiveLayer = Diagram.CurrentLayer;
            Diagram.CurrentLayer = NewActiveLayer;
            NewActiveLayer = PreviousActiveLayer;
            return this;
        }

        public override void Undo() {
            this.Execute();
        }

        public override void Redo() {
            this.Execute();
        }

    }
}
