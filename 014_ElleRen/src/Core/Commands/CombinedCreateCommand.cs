/*
 * Wraps a list of sub-commands as one command that also records which diagram elements they create
 * and which one is the main element. The diagram is read from the main element.
 */
using System.Collections.Generic;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Commands.Layout;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands
{
	public class CombinedCreateCommand : CombinedCommand, IDiagramItemLifeCycleCommand, ICreationCommand, IProjectTreeChangeCommand
	{
		public IList<IConcreteDiagramElement> CreatedElements
		{
			get { return createdElements; }
		}

		private IConcreteDiagramElement mainElement;
		public IConcreteDiagramElement MainElement
		{
			get
			{
				return mainElement;
			}
			set
			{
				mainElement = value;
			}
		}

		/// <summary>
		/// Read through the main element on each call, so it throws NullReferenceException while
		/// MainElement is null.
		/// </summary>
		public Diagram Diagram
		{
			get
			{
				return mainElement.ParentDiagram;
			}
		}

		private List<IConcreteDiagramElement> createdElements = new List<IConcreteDiagramElement>();

		public CombinedCreateCommand(string name, List<Command> commands, List<IConcreteDiagramElement> createdElements, IConcreteDiagramElement mainElement)
			: base(name, commands)
		{
			// Keeps the caller's list itself, not a copy, so later changes to that list show
			// through CreatedElements.
			this.createdElements = createdElements;
			this.mainElement = mainElement;
		}

		/// <summary>
		/// Single-element form: the one element is both the only created element and the main
		/// element.
		/// </summary>
		public CombinedCreateCommand(string name, List<Command> commands, IConcreteDiagramElement singleElement)
			: base(name, commands)
		{
			this.createdElements = new List<IConcreteDiagramElement>() { singleElement };
			this.mainElement = singleElement;
		}
	}
}
