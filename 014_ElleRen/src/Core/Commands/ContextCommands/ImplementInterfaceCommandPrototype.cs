using System.Linq;

using ElleRen.Core.Helpers;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;
using ElleRen.Core.Serialization;
using ElleRen.Core.UmlMetaModel;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Diagrams.Uml;
using System.Windows.Forms;
using ElleRen.Core.DiagramItems;

namespace ElleRen.Core.Commands.ContextCommands
{
    /// <summary>
    /// Part of <seealso href="http://en.wikipedia.org/wiki/Software_design_pattern">Prototype software design pattern</seealso>.
    /// Produces a copy of <see cref="ImplementInterfaceCommand"/>. This copy can be executed.
    /// Maintains properties of original command.
    /// </summary>
    public class ImplementInterfaceCommandPrototype : Command, ICommandPrototype {
        /// <summary>
        /// Passed unchanged to each ImplementInterfaceCommand created.
        /// </summary>
        private IContextCommandDiagramControl diagramControl;
        
        #region Constructor
        
        /// <summary>
        /// Instantinates a new <see cref="ImplementInterfaceCommandPrototype"/>.
        /// </summary>
        /// <param name="item"><see cref="ConcreteUmlRealization">ConcreteUmlRealization</see> which is selected.</param>
        /// <param name="diagramControl">IContextCommandDiagramControl used by the command.</param>
        public ImplementInterfaceCommandPrototype(ConcreteUmlRealization item, IContextCommandDiagramControl diagramControl)
            : base(item) {
            this.diagramControl = diagramControl;
        }
        #endregion
        /// <summary>
        /// Executes a new instance created from the prototype.
        /// </summary>
        public override Command Execute() {
            // The executed new instance is returned and goes into history, not the prototype.
            return this.GetNewInstance().Execute();
        }

        /// <summary>
        /// Prototype of a <see cref="Command"/> cannot be undone.
        /// </summary>
        public override void Undo() {
            // Undo belongs to the instance returned by Execute.
            throw new System.NotImplementedException("Prototype of a command cannot be undone.");
        }

        /// <summary>
        /// Prototype of a <see cref="Command"/> cannot be redone.
        /// </summary>
        public override void Redo() {
            throw new System.NotImplementedException("Prototype of a command cannot be redone.");
        }

        #region ICommandPrototype Members

        /// <summary>
        /// Returns a clone of prototype that can be executed.
        /// </summary>
        /// <returns>Command that can be executed.</returns>
        public Command GetNewInstance() {
            // Parameter must still be the ConcreteUmlRealization given to the constructor.
            return new ImplementInterfaceCommand((ConcreteUmlRealization)Parameter, diagramControl);
        }
        #endregion
    }
}
