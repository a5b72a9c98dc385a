using System;
using System.Collections.Generic;
using ElleRen.Projecting;

namespace ElleRen.Commands
{
    /// <summary>
    /// Represents a command that deletes a diagram layer.
    /// </summary>
    class DeleteLayerCommand:Command
    {
        #region Data Members

        private int originalLayerIndex;
        private DiagramLayer deletedLayer;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets an original index of a diagram layer to delete.
        /// </summary>
        public int OriginalLayerIndex
        {
            get { return originalLayerIndex; }
            private set { originalLayerIndex = value; }
        }
        /// <summary>
        /// Gets or sets a diagram layer to delete.
        /// </summary>
        internal DiagramLayer DeletedLayer
        {
            get { return deletedLayer; }
            private set { deletedLayer = value; }
        }
        /// <summary>
        /// Gets a diagram.
        /// </summary>
        public Diagram Diagram
        {
            get { return (Diagram)Parameter; }
        }

        #endregion

        /// <summary>
        /// Creates a new instance of the DeleteLayerCommand class.
        /// </summary>
        /// <param name="diagram">A diagram on which a diagram layer to delete is to be deleted.</param>
        /// <param name="deletedLayer">A diagram layer to be deleted.</param>
        public DeleteLayerCommand(Diagram diagram, DiagramLayer deletedLayer):base(diagram)
        {
            this.deletedLayer = deletedLayer;
        }

        /// <summary>
        /// Executes a command.
        /// </summary>
        /// <returns>Itself.</returns>
        public override Command Execute()
        {
            // The index has to be read before Remove, because afterwards IndexOf gives -1. Undo
            // relies on this index to put the layer back at its old position.
            originalLayerIndex = Diagram.Layers.IndexOf(deletedLayer);
            // If the layer is not in the list, the stored index is -1, and a later Undo would pass
            // -1 to Insert.
            Diagram.Layers.Remove(deletedLayer);
            return this;
        }

        /// <summary>
        /// Undoes a command.
        /// </summary>
        public override void Undo()
        {
            // Undo must run in reverse order, with later changes already undone. If other layers
            // moved, the index may point to a different spot or be past the end.
            Diagram.Layers.Insert(originalLayerIndex, deletedLayer);
        }

        /// <summary>
        /// Redoes a command.
        /// </summary>
        public override void Redo()
        {
            // Redo reads the index again, so it reflects the list as it is at that moment.
            Execute();
        }

    }
}
