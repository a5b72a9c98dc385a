namespace ElleRen.Core.Commands.ContextCommands
{
    /// <summary>
    /// Base class of command prototypes that execute a new instance of the proper command.
    /// </summary>
    public abstract class PrototypeCommand : Command
    {
        /// <summary>
        /// Returns a clone of prototype that can be executed.
        /// </summary>
        /// <returns>Command that can be executed.</returns>
        public abstract Command GetNewInstance();

        /// <summary>
        /// Initializes a new instance of the <see cref="PrototypeCommand"/> class.
        /// </summary>
        /// <param name="parameter">The parameter of the command.</param>
        public PrototypeCommand(object parameter)
            : base(parameter) {
        }

        /// <summary>
        /// Executes a new instance created from the prototype.
        /// </summary>
        public override Command Execute() {
            // Subclasses supply only GetNewInstance; the executed instance, not the prototype,
            // goes into history.
            return GetNewInstance().Execute();
        }

        /// <summary>
        /// Prototype of a <see cref="Command"/> cannot be undone.
        /// </summary>
        public override void Undo() {
            // Prototypes never record state, so there is nothing to undo.
            throw new System.NotImplementedException("Prototype of a command cannot be undone.");
        }

        /// <summary>
        /// Prototype of a <see cref="Command"/> cannot be redone.
        /// </summary>
        public override void Redo() {
            throw new System.NotImplementedException("Prototype of a command cannot be redone.");
        }
    }
}
