using System.Linq;

using ElleRen.Core.Helpers;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;
using ElleRen.Core.Serialization;
using ElleRen.Core.UmlMetaModel;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Diagrams.Uml;
using ElleRen.Core.Commands.ContextCommands;

namespace ElleRen.Core.Commands
{
    /// <summary>
    /// Part of <seealso href="http://en.wikipedia.org/wiki/Software_design_pattern">Prototype software design pattern</seealso>.
    /// Produces a copy of <see cref="AddCommentCommand"/>. This copy can be executed.
    /// Maintains properties of original command.
    /// </summary>
    public class AddCommentCommandPrototype : Command, IDiagramItemLifeCycleCommand, ICommandPrototype, ICreationCommand, IProjectTreeChangeCommand
    {
        /// <summary>
        /// A prototype creates nothing itself: the command that its Execute returns holds the created elements.
        /// </summary>
        public System.Collections.Generic.IList<IConcreteDiagramElement> CreatedElements => new System.Collections.Generic.List<IConcreteDiagramElement>();

        #region Properties

        /// <summary>
        /// A <see cref="ElleRen.Core.Projecting.Diagram">Diagram</see> to which a
        /// <see cref="ConcreteUmlComment">ConcreteUmlComment</see> is added.
        /// </summary>
        public Diagram Diagram
        {
            // Read when each instance is created, so a change applies to later executions only.
            get { return diagram; }
            set { diagram = value; }
        }
        private Diagram diagram = null;

        /// <summary>
        /// Passed unchanged to every AddCommentCommand this prototype creates.
        /// </summary>
        public IContextCommandDiagramControl DiagramControl {
            get { return diagramControl; }
            private set { diagramControl = value; }
        }
        private IContextCommandDiagramControl diagramControl;

        #endregion

        #region Constructor

        /// <summary>
        /// Instantinates a new <see cref="AddCommentCommandPrototype">AddCommentCommandPrototype</see>.
        /// </summary>
        /// <param name="item"><see cref="ConcreteDiagramItem">ConcreteDiagramItem</see> to which a
        /// <see cref="ConcreteUmlComment">ConcreteUmlComment</see> is added.</param>
        /// <param name="diagram"><see cref="ElleRen.Core.Projecting.Diagram">Diagram</see> to which
        /// a <see cref="ConcreteUmlComment">ConcreteUmlComment</see> is added.</param>
        public AddCommentCommandPrototype(ConcreteDiagramItem item, Diagram diagram, IContextCommandDiagramControl diagramControl) : base(item) {
            this.diagram = diagram;
            this.DiagramControl = diagramControl;
        }
        #endregion

        #region Command methods
        /// <summary>
        /// Executes a new instance created from the prototype.
        /// </summary>
        public override Command Execute()
        {
            // Each call builds a fresh AddCommentCommand, so repeated executions add separate
            // comments, each undone on its own.
            return GetNewInstance().Execute();
        }

        /// <summary>
        /// Prototype of a <see cref="Command"/> cannot be undone.
        /// </summary>
        public override void Undo()
        {
            // Undo belongs to the command instance returned by Execute.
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
            // Parameter holds the item given to the constructor; it must still be a
            // ConcreteDiagramItem.
            return new AddCommentCommand((ConcreteDiagramItem)Parameter, diagram, DiagramControl);
        }

        #endregion
    }
}
