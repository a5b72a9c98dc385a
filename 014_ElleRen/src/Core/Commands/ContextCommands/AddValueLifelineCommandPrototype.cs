using System.Linq;

using ElleRen.Core.Helpers;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;
using ElleRen.Core.Serialization;
using ElleRen.Core.UmlMetaModel;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Diagrams.Uml;

namespace ElleRen.Core.Commands.ContextCommands
{
    /// <summary>
    /// Part of <seealso href="http://en.wikipedia.org/wiki/Software_design_pattern">Prototype software design pattern</seealso>.
    /// Produces a copy of <see cref="AddValueLifelineCommand"/>. This copy can be executed.
    /// Maintains properties of original command.
    /// </summary>
    /// <remarks>
    /// Adding a <see cref="UmlValueLifeline"/> also adds a <see cref="UmlValue"/> to the model.
    /// </remarks>
    public class AddValueLifelineCommandPrototype : Command, IDiagramItemLifeCycleCommand, ICommandPrototype, ICreationCommand, IProjectTreeChangeCommand
    {
        /// <summary>
        /// A prototype creates nothing itself: the command that its Execute returns holds the created elements.
        /// </summary>
        public System.Collections.Generic.IList<IConcreteDiagramElement> CreatedElements => new System.Collections.Generic.List<IConcreteDiagramElement>();

        #region Properties

        /// <summary>
        /// A <see cref="ElleRen.Core.Projecting.Diagram">Diagram</see> to which a
        /// <see cref="ConcreteUmlValueLifeline">ConcreteUmlValueLifeline</see> is added.
        /// </summary>
        public Diagram Diagram
        {
            // Read when each AddValueLifelineCommand is created.
            get { return diagram; }
            set { diagram = value; }
        }
        private Diagram diagram = null;

        #endregion

        #region Constructor

        /// <summary>
        /// Instantinates a new <see cref="AddValueLifelineCommandPrototype">AddValueLifelineCommandPrototype</see>.
        /// </summary>
        /// <param name="item"><see cref="ConcreteUmlTimingFrame">ConcreteUmlTimingFrame</see> to which a
        /// <see cref="ConcreteUmlValueLifeline">ConcreteUmlValueLifeline</see> is added.</param>
        /// <param name="diagram"><see cref="ElleRen.Core.Projecting.Diagram">Diagram</see> to which
        /// a <see cref="ConcreteUmlValueLifeline">ConcreteUmlValueLifeline</see> is added.</param>
        public AddValueLifelineCommandPrototype(ConcreteUmlTimingFrame item, Diagram diagram)
            : base(item) 
        {
            this.diagram = diagram;
        }
        #endregion

        #region Command methods
        /// <summary>
        /// Executes a new instance created from the prototype.
        /// </summary>
        public override Command Execute()
        {
            // Each execution adds a separate lifeline and value through a fresh command.
            return GetNewInstance().Execute();
        }

        /// <summary>
        /// Prototype of a <see cref="Command"/> cannot be undone.
        /// </summary>
        public override void Undo()
        {
            // Undo belongs to the instance returned by Execute.
            throw new System.NotImplementedException("Prototype of a command cannot be undone.");
        }

        /// <summary>
        /// Prototype of a <see cref="Command"/> cannot be redone.
        /// </summary>
        public override void Redo()
        {
            throw new System.NotImplementedException("Prototype of a command cannot be redone.");
        }
        #endregion

        #region ICommandPrototype Members

        /// <summary>
        /// Returns a clone of prototype that can be executed.
        /// </summary>
        /// <returns>Command that can be executed.</returns>
        public Command GetNewInstance()
        {
            // Parameter must be the ConcreteUmlTimingFrame given to the constructor.
            return new AddValueLifelineCommand((ConcreteUmlTimingFrame)Parameter, diagram);
        }

        #endregion
    }
}
