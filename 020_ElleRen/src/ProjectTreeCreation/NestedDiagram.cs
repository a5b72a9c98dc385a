/*
 * Wraps a Diagram with the project item that contains it. Uid, Name and Project read and write
 * straight through to the wrapped diagram, and the parent is fixed at construction.
 */
using ElleRen.Core.Projecting;

namespace ElleRen.ProjectTreeCreation
{
	public class NestedDiagram : IProjectItem
	{
		private IProjectItem parentItem;
		private Diagram diagram;

		public string Uid
		{
			get { return diagram.Uid; }
		}

		public string Name
		{
			get { return diagram.Name; }
			set { diagram.Name = value; }
		}

		public Project Project
		{
			get { return diagram.Project; }
			set { diagram.Project = value; }
		}

		public IProjectItem ParentItem
		{
			get { return parentItem; }
		}

		public Diagram Diagram
		{
			get { return diagram; }
		}

		public NestedDiagram(Diagram diagram, IProjectItem parentItem)
		{
			this.diagram = diagram;
			this.parentItem = parentItem;
		}
	}
}
