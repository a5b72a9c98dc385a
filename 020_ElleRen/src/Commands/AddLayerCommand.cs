/*
 * Adds a new layer to the diagram passed as the command parameter and appends it to the diagram's
 * layer list. Undo removes that same layer instance and Redo adds it back, so Execute must run
 * before either of them.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ElleRen.Projecting;
using System.Drawing.Drawing2D;
using ElleRen.Visualisation;
using ElleRen.Utils;

namespace ElleRen.Commands
{
    internal class AddLayerCommand : Command
    {
        #region Attributes

        private DiagramLayer createdLayer;

        #endregion Attributes
        #region Properties

        internal DiagramLayer CreatedLayer
        {
            get { return createdLayer; }
            private set { createdLayer = value; }
        }

        public Diagram Diagram
        {
            get { return (Diagram)Parameter; }
        }
        #endregion Properties
        #region Constructors

        public AddLayerCommand(Diagram diagram)
            : base(diagram)
        {
        }

        #endregion Constructors
        #region Methods

        public override Command Execute()
        {
            // The name comes from the current layer count: with 2 layers present, the new one is
            // named "Layer 3".
            createdLayer = new DiagramLayer(Diagram, "Layer " + (Diagram.Layers.Count + 1));
            Diagram.Layers.Add(createdLayer);

            return this;
        }

        public override void Undo()
        {
            // Removes the exact instance that Execute stored, so CreatedLayer keeps referring to a
            // layer that Redo can add back unchanged.
            Diagram.Layers.Remove(createdLayer);
        }

        public override void Redo()
        {
            Diagram.Layers.Add(createdLayer);
        }

        #endregion Methods
    }
}
