/*
 * A prototype of the "add use case with Extend relation" context action. Executing it builds a
 * fresh AddUseCaseExtendCommand from the stored parameter, diagram and control, runs it and
 * returns that new command, so the prototype itself never changes the diagram and can be reused.
 */
using Drawing = System.Drawing;
using ElleRen.Core.Commands.ContextCommands;

using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramRendering;

namespace ElleRen.Core.Commands.ContextCommands {
	/// <summary>
	/// Implementizes command, that creates new UseCase near the parent item
	/// and creates Extend relation between them.
	/// </summary>
	public class AddUseCaseExtendCommandPrototype: Command, IDiagramItemLifeCycleCommand, ICommandPrototype {
		#region properties

		private Diagram diagram;
		public Diagram Diagram {
			get {
				return diagram;
			}
			set {
				diagram=value;
			}
		}

		public IContextCommandDiagramControl DiagramControl { get; private set; }

		#endregion

		#region constructors

		public AddUseCaseExtendCommandPrototype(ConcreteDiagramItem item, Diagram diagram, IContextCommandDiagramControl diagramControl) : base(item) {
			this.diagram=diagram;
			DiagramControl=diagramControl;
		}

		#endregion

		#region methods

		/// <summary>
		/// Executes the command.
		/// </summary>
		/// <returns>New instance of command.</returns>
		public override Command Execute() {
			// The caller receives the executed new instance, not this prototype, and should keep
			// that instance for undo and redo.
			return GetNewInstance().Execute();
		}

		public override void Undo() {
			// Undo and Redo throw because the prototype holds no state of its own to revert or
			// repeat.
			throw new System.NotImplementedException("Prototype of a command cannot be undone.");
		}

		public override void Redo() {
			throw new System.NotImplementedException("Prototype of a command cannot be redone.");
		}

		public Command GetNewInstance() {
			// Parameter must be a ConcreteEntity for this cast to succeed, even though the
			// constructor accepts any ConcreteDiagramItem.
			return new AddUseCaseExtendCommand((ConcreteEntity)Parameter, diagram, DiagramControl);
		}

		#endregion
	}
}
