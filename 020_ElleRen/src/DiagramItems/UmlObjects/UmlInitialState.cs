using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Projecting;

namespace ElleRen.DiagramItems.UmlObjects
{
	/// <summary>
	/// Initial node behavior entity.
	/// </summary>
	[Serializable]
	public class UmlInitialState : UmlEntity
	{
		/// <summary>
		/// Type key for the initial state; the decision uses "decision".
		/// </summary>
		public override string TypeName
		{
			get { return "initial-state"; }
		}

		protected UmlInitialState()
			: base()
		{
		}
		/// <summary>
		/// Create a new UML initial state.
		/// </summary>
		/// <param name="project">The project that the UML belongs to.</param>
		/// <param name="name">The UML's name.</param>
		public UmlInitialState(Project project, string name)
			: base(project, name)
		{

		}

		/// <summary>
		/// Create a new UML initial state.
		/// </summary>
		/// <param name="project">The project that the UML belongs to.</param>
		/// <param name="name">The UML's name.</param>
		/// <param name="id">The UML's id</param>
		public UmlInitialState(Project project, string name, string id)
			: base(project, name, id)
		{

		}

		/// <summary>
		/// The requested position is kept but the size is always forced to 25 by 25, so the element
		/// cannot be resized; (10, 20, 80, 40) becomes (10, 20, 25, 25).
		/// </summary>
		public override RectangleF ApplyBoundsConstraints(RectangleF bounds)
		{
			return new RectangleF(bounds.X, bounds.Y, 25, 25);
		}

		public override ConcreteDiagramItem GetConcreteItem(RectangleF bounds)
		{
			return new ConcreteUmlInitialState(this, bounds);
		}

		/// <summary>
		/// The initial state has no detail of its own, so nothing is written here and nothing is
		/// read back below.
		/// </summary>
		public override void SaveDetail(XmlTextWriter xw)
		{

		}

		protected override void SetDetailsFromXElement(XElement elem)
		{

		}
	}
}
