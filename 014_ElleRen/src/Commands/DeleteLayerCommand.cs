using System;
using System.Collections.Generic;
using ElleRen.DiagramItems.Concrete;
using ElleRen.DiagramItems.UmlObjects;
using ElleRen.Projecting;

namespace ElleRen.Commands
{
    /// <summary>
    /// A command for deleting a diagram layer.
    /// </summary>
    public class DeleteLayerCommand : Command
    {
        private int originalLayerIndex;
        public int OriginalLayerIndex
        {
            get { return originalLayerIndex; }
            private set { originalLayerIndex = value; }
        }

        private DiagramLayer deletedLayer;
        public DiagramLayer DeletedLayer
        {
            get { return deletedLayer; }
            private set { deletedLayer = value; }
        }

        public Diagram Diagram
        {
            get { return (Diagram)Parameter; }
        }

        public DeleteLayerCommand(Diagram diagram, DiagramLayer deletedLayer)
            : base(diagram)
        {
            this.deletedLayer = deletedLayer;
        }

        /// <summary>
        /// Executes this command.
        /// </summary>
        /// <returns>A command that can actually be executed and undone.</returns>
        public override Command Execute()
        {
            // The index is read before removal so Undo can put the layer back in its old place.
            originalLayerIndex = Diagram.Layers.IndexOf(deletedLayer);
            // If the layer is not in the diagram, the index is -1 and nothing is removed.
            Diagram.Layers.Remove(deletedLayer);
            return this;
        }

        /// <summary>
        /// Undoes the command.
        /// </summary>
        public override void Undo()
        {
            // Reinserting at the saved index keeps the layer order as it was.
            Diagram.Layers.Insert(originalLayerIndex, deletedLayer);
        }

        /// <summary>
        /// Redoes the command.
        /// </summary>
        public override void Redo()
        {
            // Redo repeats Execute, which reads the index again before removing.
            Execute();
        }

    }
}
