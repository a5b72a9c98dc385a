using ElleRen.Projecting;

namespace ElleRen.Commands
{
    /// <summary>
    /// Represents a command that makes a diagram layer invisible.
    /// </summary>
    class HideLayerCommand:Command
    {
        #region Properties

        private DiagramLayer hiddenLayer;
        /// <summary>
        /// Gets or sets the diagram layer to hide.
        /// </summary>
        internal DiagramLayer HiddenLayer
        {
            get { return hiddenLayer; }
            private set { hiddenLayer = value; }
        }
        /// <summary>
        /// Gets a diagram on which a diagram layer is to be hidden.
        /// </summary>
        public Diagram Diagram
        {
            get { return (Diagram)base.Parameter; }
        }

        #endregion

        /// <summary>
        /// Creates a new instance of the HideLayerCommand class.
        /// </summary>
        /// <param name="diagram">A diagram on which a diagram layer is to be hidden.</param>
        /// <param name="hiddenLayer">A diagram layer to hide.</param>
        public HideLayerCommand(Diagram diagram, DiagramLayer hiddenLayer):base(diagram)
        {
            this.hiddenLayer = hiddenLayer;
        }

        /// <summary>
        /// Executes a command.
        /// </summary>
        /// <returns>Itself.</returns>
        public override Command Execute()
        {
            // Only a flag is changed; the layer stays in the diagram, so Undo needs nothing more
            // than the reference.
            hiddenLayer.Visible = false;
            return this;
        }

        /// <summary>
        /// Undoes a command.
        /// </summary>
        public override void Undo()
        {
            // Undo always makes the layer visible, even if it was already hidden before Execute.
            hiddenLayer.Visible = true;
        }

        /// <summary>
        /// Redoes a command.
        /// </summary>
        public override void Redo()
        {
            // Redo sets the flag again, and repeating it has the same effect.
            Execute();
        }
    }
}
