using ElleRen.Projecting;
using ElleRen.DiagramItems.UmlObjects;
using ElleRen.Visualisation;

namespace ElleRen.Commands
{
	/// <summary>
	/// Represents a command that shows hidden diagram layer.
	/// </summary>
	public class ShowLayerCommand : Command
	{
		#region Fields...
		/// <summary>
		/// Layer made visible by this command; the diagram is kept as the base command Parameter.
		/// </summary>
		DiagramLayer layer;
		#endregion

		#region Properties...
		/// <summary>
		/// Gets the layer which this command will show if executed.
		/// </summary>
		/// <value>The layer.</value>
		public DiagramLayer Layer
		{
			get { return layer; }
			private set { layer = value; }
		}
		/// <summary>
		/// Gets the diagram that contains the <see cref="Layer"/>.
		/// </summary>
		/// <value>The diagram.</value>
		public Diagram Diagram
		{
			get { return (Diagram)Parameter; }
		}
		#endregion

        #region Construction...
        /// <summary>
        /// Initializes a new instance of the <see cref="ShowLayerCommand"/> class.
        /// </summary>
        /// <param name="diagram">The diagram containing the <see cref="Layer"/>.</param>
        /// <param name="layer">The layer to show.</param>
        public ShowLayerCommand(Diagram diagram, DiagramLayer layer)
            : base(diagram)
        {
            this.layer = layer;
        }
        #endregion

        #region Public Methods...
        /// <summary>
        /// Executes this command.
        /// </summary>
        /// <returns></returns>
        public override Command Execute()
        {
            // Undo always hides the layer, so running this on a layer that was already visible
            // would hide it on undo.
            this.layer.Visible = true;
            return this;
        }
        /// <summary>
        /// Reverts the <see cref="ShowLayerCommand"/>'s Execute method.
        /// </summary>
        public override void Undo()
        {
            // Sets false whatever the visibility was before Execute.
            this.layer.Visible = false;
        }
        /// <summary>
        /// Calls the <see cref="ShowLayerCommand"/> Execute method.
        /// </summary>
        public override void Redo()
        {
            Execute();
        }
        #endregion
    }
}
