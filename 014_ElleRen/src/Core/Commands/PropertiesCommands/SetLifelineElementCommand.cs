using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.Uml.Interfaces;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Controls the undo and redo when the connectable element
    /// represented by a lifeline is changed.
    /// </summary>
    public class SetLifelineElementCommand : ChangeTrackedCommand
    {
        #region Fields
        private IUmlConnectableElement oldConnectableElement;
        private IUmlConnectableElement newConnectableElement;
        private UmlLifeline lifeline;
        #endregion

        #region Properties
        /// <summary>
        /// Gets the lifeline.
        /// </summary>
        /// <value>The lifeline.</value>
        private UmlLifeline Lifeline => lifeline;

        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="SetLifelineElementCommand"/> class.
        /// </summary>
        /// <param name="lifeline">The lifeline.</param>
        /// <param name="connectableElement">The connectable element.</param>
        public SetLifelineElementCommand(UmlLifeline lifeline, IUmlConnectableElement connectableElement)
            : base(lifeline)
        {
            // The lifeline is passed to the base as the change-tracked element, and the same
            // instance is kept here for the property changes.
            this.lifeline = lifeline;
            newConnectableElement = connectableElement;
        }
        #endregion

        #region Methods
        /// <summary>
        /// When overridden in a derived class, executes the specific command.
        /// </summary>
        protected override void SpecificExecute()
        {
            // The old represented element is captured at execute time so undo restores what the
            // lifeline pointed to when the command ran.
            oldConnectableElement = Lifeline.Represents;

            Lifeline.Represents = newConnectableElement;
        }

        /// <summary>
        /// Specifics the undo.
        /// </summary>
        protected override void SpecificUndo()
        {
            Lifeline.Represents = oldConnectableElement;
        }

        /// <summary>
        /// Specifics the redo.
        /// </summary>
        protected override void SpecificRedo()
        {
            // Redo re-runs execute, which captures the current element again before assigning the
            // new one.
            SpecificExecute();
        }
        #endregion
    }
}
