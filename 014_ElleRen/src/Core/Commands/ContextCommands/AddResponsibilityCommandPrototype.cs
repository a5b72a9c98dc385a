using ElleRen.Core.Helpers;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;
using ElleRen.Core.Serialization;
using ElleRen.Core.UmlMetaModel;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.DiagramItems.Crc;
using ElleRen.Core.Diagrams.Uml;

namespace ElleRen.Core.Commands.ContextCommands
{
    /// <summary>
    /// Part of <seealso href="http://en.wikipedia.org/wiki/Software_design_pattern">Prototype software design pattern</seealso>.
    /// Produces a copy of <see cref="AddResponsibilityCommand"/>. This copy can be executed.
    /// Maintains properties of original command.
    /// </summary>
    public class AddResponsibilityCommandPrototype : PrototypeCommand, ICommandPrototype
    {
        /// <summary>
        /// Handed to each new AddResponsibilityCommand.
        /// </summary>
        private IContextCommandDiagramControl diagramControl;

        #region Constructor
        
        /// <summary>
        /// Instantinates a new <see cref="AddResponsibilityCommandPrototype">AddResponsibilityCommandPrototype</see>.
        /// </summary>
        /// <param name="item"><see cref="ConcreteCrcCard">ConcreteCrcCard</see> which is selected.</param>
        /// <param name="diagramControl">IContextCommandDiagramControl used by the command.</param>
        public AddResponsibilityCommandPrototype(ConcreteCrcCard item, IContextCommandDiagramControl diagramControl)
            : base(item) {
            this.diagramControl = diagramControl;
        }
        #endregion

        #region ICommandPrototype Members

        /// <summary>
        /// Returns a clone of prototype that can be executed.
        /// </summary>
        /// <returns>Command that can be executed.</returns>
        public override Command GetNewInstance() {
            // Parameter must be the ConcreteCrcCard given to the constructor.
            return new AddResponsibilityCommand((ConcreteCrcCard)Parameter, diagramControl);
        }
        #endregion
    }
}
