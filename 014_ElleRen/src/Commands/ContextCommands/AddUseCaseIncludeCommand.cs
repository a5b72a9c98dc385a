/*
 * Creates a new use case beside the parameter entity and joins them with an Include relation.
 * Execute finds free space to the right of the entity, adds the use case, then adds the relation
 * and notifies the control. Both created items are recorded in CreatedItems, so Undo removes
 * exactly these objects and Redo adds the same instances back. Redo does not run Execute again, so
 * no new use case or name is produced.
 */
using System.Collections.Generic;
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
	/// and creates Include relation between them.
	/// </summary>
	public class AddUseCaseIncludeCommand: Command, IDiagramItemLifeCycleCommand {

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

		public ConcreteDiagramItem DiagramItem {
			get {
				return (ConcreteDiagramItem)Parameter;
			}
		}

		private List<ConcreteDiagramItem> createdItems=new List<ConcreteDiagramItem>();

		/// <summary>
		/// List of items, that were created by this command (Include, UseCase).
		/// </summary>
		public List<ConcreteDiagramItem> CreatedItems {
			get {
				return createdItems;
			}
			set {
				createdItems=value;
			}
		}

		#endregion

		#region constructors

		public AddUseCaseIncludeCommand(ConcreteEntity item, Diagram diagram, IContextCommandDiagramControl diagramControl): base(item) {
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
			// The project supplies a default name for a UmlUseCase, which becomes the new use
			// case's name.
			string _width=Diagram.Project.GetDefaultName(typeof(UmlUseCase), "");
			// Only the width and height of this new element are used below; its position is set
			// once the search finds free space.
			ConcreteEntity _newUseCase=(ConcreteEntity)new UmlUseCase(diagram.Project, _width).CreateDiagramElement(Drawing::RectangleF.Empty);

			int _i=0;
			Drawing::RectangleF _newBounds;
			// Tries candidates 100 units right of the parent, vertically centred on it and shifted
			// by _i. The shifts go 0, 10, -20, 30, -40 and so on, until the diagram reports the
			// rectangle as empty space; the loop has no other exit.
			do {
				_newBounds=new Drawing::RectangleF(
					DiagramItem.Bounds.Right+100f,
					DiagramItem.Bounds.Y+(DiagramItem.Bounds.Height-_newUseCase.Bounds.Height)/2f+_i,
					_newUseCase.Bounds.Width,
					_newUseCase.Bounds.Height
				);
				// From 0 this gives 10; from 10 it gives -20; from -20 it gives 30. The sign
				// alternates and the size grows by 10 each step.
				if (_i>0) _i=-_i-10;
				else _i=-_i+10;
			} while (!diagram.IsEmptySpace(_newBounds));

			_newUseCase.Bounds=_newBounds;

			Diagram.AddItem(_newUseCase);
			// The use case is recorded before the relation, so Undo removes and Redo re-adds them
			// in that order.
			createdItems.Add(_newUseCase);

			UmlInclude _umlInclude=new UmlInclude(diagram.Project, "");
			ConcreteRelation _newInclude=new ConcreteUmlInclude(_umlInclude);
			_newInclude.FromItem=(ConcreteEntity)DiagramItem;
			_newInclude.ToItem=_newUseCase;
			// Points are updated only after both ends are set, so the path can be routed between
			// the two entities.
			_newInclude.UpdatePoints();

			Diagram.AddItem(_newInclude);
			createdItems.Add(_newInclude);

			// Only the new use case is reported to the control; the relation is not.
			DiagramControl.NotifyNewItemCreated(_newUseCase);
			return this;
		}

		public override void Undo() {
			foreach (ConcreteDiagramItem _concreteDiagramItem in createdItems) {
				Diagram.RemoveItem(_concreteDiagramItem);
			}
		}

		public override void Redo() {
			foreach (ConcreteDiagramItem _concreteDiagramItem in createdItems) {
				Diagram.AddItem(_concreteDiagramItem);
			}
		}

		#endregion

	}

}
