using System;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Projecting;
using System.Drawing;

namespace ElleRen.DiagramItems.UmlObjects
{
	/// <summary>
	/// Decision node of a behaviour diagram.
	/// </summary>
	[Serializable]
	public class UmlDecision : UmlEntity
	{
		public override string TypeName
		{
			get { return "decision"; }
		}

		protected UmlDecision()
			: base()
		{
		}
		/// <summary>
		/// Create a new UML decision.
		/// </summary>
		/// <param name="project">The project that the UML belongs to.</param>
		/// <param name="name">The UML's name.</param>
		public UmlDecision(Project project, string name)
			: base(project, name)
		{

		}

		/// <summary>
		/// Create a new UML decision.
		/// </summary>
		/// <param name="project">The project that the UML belongs to.</param>
		/// <param name="name">The UML's name.</param>
		/// <param name="id">The UML's id</param>
		public UmlDecision(Project project, string name, string id)
			: base(project, name, id)
		{

		}

		/// <summary>
		/// Only the starting size, 30 wide and 50 high at the origin; unlike the initial state,
		/// this class does not override ApplyBoundsConstraints to fix the size.
		/// </summary>
		public override RectangleF GetDefaultBounds()
		{
			return new RectangleF(0, 0, 30, 50);
		}

		public override ConcreteDiagramItem GetConcreteItem(RectangleF bounds)
		{
			return new ConcreteUmlDecision(this, bounds);
		}

		/// <summary>
		/// No decision-specific detail is saved, and the loader below reads none back.
		/// </summary>
		public override void SaveDetail(XmlTextWriter xw)
		{

		}

		protected override void SetDetailsFromXElement(XElement elem)
		{

		}
	}
}
