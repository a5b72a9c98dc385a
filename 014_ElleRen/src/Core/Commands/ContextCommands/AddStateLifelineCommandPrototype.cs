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
    /// Produces a copy of <see cref="AddStateLifelineCommand"/>. This copy can be executed.
    /// Maintains properties of original command.
    /// </summary>
    /// <remarks>
    /// Adding a <see cref="UmlStateLifeline"/> also adds a <see cref="UmlState"/> to the model.
    /// </remarks>
    public class AddStateLifelineCommandPrototype : Command, IDiagramItemLifeCycleCommand, ICommandPrototype, ICreationCommand, IProjectTreeChangeCommand
    {
        /// <summary>
        /// A prototype creates nothing itself: the command that its Execute returns holds the created elements.
        /// </summary>
        public System.Collections.Generic.IList<IConcreteDiagramElement> CreatedElements => new System.Collections.Generic.List<IConcreteDiagramElement>();

        #region Properties

        /// <summary>
        /// A <see cref="ElleRen.Core.Projecting.Diagram">Diagram</see> to which a
        /// <see cref="ConcreteUmlStateLifeline">ConcreteUmlStateLifeline</see> is added.
        /// </summary>
        public Diagram Diagram
        {
            // Diagram is passed to each new instance, so changing it affects only instances
            // created afterwards.
            get { return diagram; }
            set { diagram = value; }
        }
        private Diagram diagram = null;

        #endregion

        #region Constructor

        /// <summary>
        /// Instantinates a new <see cref="AddStateLifelineCommandPrototype">AddStateLifelineCommandPrototype</see>.
        /// </summary>
        /// <param name="item"><see cref="ConcreteUmlTimingFrame">ConcreteUmlTimingFrame</see> to which a
        /// <see cref="ConcreteUmlStateLifeline">ConcreteUmlStateLifeline</see> is added.</param>
        /// <param name="diagram"><see cref="ElleRen.Core.Projecting.Diagram">Diagram</see> to which
        /// a <see cref="ConcreteUmlStateLifeline">ConcreteUmlStateLifeline</see> is added.</param>
        public AddStateLifelineCommandPrototype(ConcreteUmlTimingFrame item, Diagram diagram)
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
            // The prototype itself never enters the undo history; the returned command is the
            // executed new instance, and that is the one to undo.
            return GetNewInstance().Execute();
        }

        /// <summary>
        /// Prototype of a <see cref="Command"/> cannot be undone.
        /// </summary>
        public override void Undo()
        {
            // Undo and Redo belong to the instance returned by Execute, never to the prototype.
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
            // Parameter is cast back to the timing frame given to the constructor; a different
            // Parameter type throws InvalidCastException here.
            return new AddStateLifelineCommand((ConcreteUmlTimingFrame)Parameter, diagram);
        }

        #endregion
    }
}
