/*
 * Adds a numbered layer to a diagram as a command. Execute builds the layer and appends it; Undo
 * removes that same instance and Redo appends it again.
 */
namespace ElleRen.Commands
{
    using ElleRen.Projecting;

    public class AddLayerCommand: Command
    {
        DiagramLayer createdLayer;
        public DiagramLayer CreatedLayer
        {
            get { return createdLayer; }
            private set { createdLayer = value; }
        }

        public Diagram Diagram
        {
            get { return (Diagram)Parameter; }
        }

        public AddLayerCommand(Diagram diagram): base(diagram)
        {
        }

        public override Command Execute()
        {
            // The name comes from the current count, so with two layers the new one is "Layer 3".
            // Redo reuses this instance and keeps that name.
            createdLayer = new DiagramLayer(Diagram, "Layer " + (Diagram.Layers.Count + 1));
            Diagram.Layers.Add(createdLayer);
            return this;
        }

        public override void Undo()
        {
            Diagram.Layers.Remove(createdLayer);
        }

        public override void Redo()
        {
            Diagram.Layers.Add(createdLayer);
        }
    }
}
