using System;
using ElleRen.Projecting;

namespace ElleRen.DiagramItems.UmlObjects
{
	/// <summary>
	/// An UmlEntity represents things like classes, components, nodes, objects, and states.
	/// </summary>
	[Serializable]
	public abstract class UmlEntity : AbstractDiagramItem
	{
		/// <summary>
		/// Constructor for derived classes to load settings.
		/// </summary>
		protected UmlEntity ()
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="project">The project</param>
		/// <param name="name">The name</param>
		public UmlEntity (Project project, String name) : base (project, name)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="project">The project</param>
		/// <param name="name">The name</param>
		/// <param name="id">The ID</param>
		public UmlEntity (Project project, String name, String id) : base (project, name, id)
		{
		}
	}
}
