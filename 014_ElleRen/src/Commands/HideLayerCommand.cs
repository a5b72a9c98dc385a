
/*
 * Hides one layer of a diagram as an undoable command; the diagram is only kept as the command
 * parameter, and every action works on the layer passed in.
 */
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramRendering;

namespace ElleRen.Core.Commands
{
    public class HideLayerCommand : Command
    {
        private DiagramLayer hiddenLayer;
        public DiagramLayer HiddenLayer
        {
            get { return hiddenLayer; }
            private set { hiddenLayer = value; }
        }

        public Diagram Diagram { get { return (Diagram)Parameter; } }

        public HideLayerCommand(Diagram diagram, DiagramLayer hiddenLayer)
            : base(diagram)
        {
            this.hiddenLayer = hiddenLayer;
        }

        public override Command Execute()
        {
            hiddenLayer.Visible = false;
            return this;
        }

        public override void Undo()
        {
            // Undo always makes the layer visible, whatever its visibility was before Execute.
            hiddenLayer.Visible = true;
        }

        public override void Redo()
        {
            // Redo repeats Execute, which sets the layer hidden again.
            Execute();
        }
    }
}
