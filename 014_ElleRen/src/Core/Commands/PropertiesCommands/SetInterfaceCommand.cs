using GarreTix;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.Uml.Interfaces;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Undoable command that sets the interface of an interfaceable element.
    /// </summary>
    public class SetInterfaceCommand : ChangeTrackedCommand
    {
        #region Fields
        private IUmlClassifier oldInterface;
        private IUmlClassifier newInterface;
        private IInterfaceable interfaceable;
        #endregion

        #region Properties
        /// <summary>
        /// Gets the interfaceable.
        /// </summary>
        /// <value>The interfaceable.</value>
        public IInterfaceable Interfaceable => interfaceable;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="SetInterfaceCommand"/> class.
        /// </summary>
        /// <param name="interfaceable">The interfaceable.</param>
        /// <param name="_interface">The _interface.</param>
        public SetInterfaceCommand(IInterfaceable interfaceable, IUmlClassifier _interface)
            : base(interfaceable)
        {
            // The element is kept so undo and redo act on the same instance the change tracking
            // was registered with.
            this.interfaceable = interfaceable;
            newInterface = _interface;
        }
        #endregion

        #region Methods
        /// <summary>
        /// When overridden in a derived class, executes the specific command.
        /// </summary>
        protected override void SpecificExecute()
        {
            // The old value is read at execute time, not in the constructor, so undo restores
            // whatever the element held when the command actually ran.
            oldInterface = Interfaceable.Interface;

            Interfaceable.Interface = newInterface;
        }

        /// <summary>
        /// Specifics the undo.
        /// </summary>
        protected override void SpecificUndo()
        {
            Interfaceable.Interface = oldInterface;
        }

        /// <summary>
        /// Specifics the redo.
        /// </summary>
        protected override void SpecificRedo()
        {
            // Redo runs the full execute again, which re-reads the current interface as the old
            // value before reapplying the new one.
            SpecificExecute();
        }
        #endregion
    }
}
