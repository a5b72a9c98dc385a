using System;
using System.Xml.Linq;
using System.Xml;
using System.Drawing;
using ElleRen.Projecting;

namespace ElleRen.DiagramItems.UmlObjects
{
	[Serializable]
	public class UmlSystemBoundary : UmlEntity
	{
		#region Overriden Members

		public override string TypeName
		{
			get { return "system-boundary"; }
		}

		/// <summary>
		/// Always a container, so other items can be placed inside it.
		/// </summary>
		public override bool IsContainer
		{
			get { return true; }
		}

		#endregion

		#region Protected Constructors

		/// <summary>
		/// Constructs a new instance of the UmlSystemBoundary class.
		/// </summary>
		protected UmlSystemBoundary()
		{
		}

		#endregion

		#region Public Constructors

		/// <summary>
		/// Constructs a new instance of the UmlSystemBoundary class.
		/// </summary>
		public UmlSystemBoundary(Projecting.Project project, string name)
			: base(project, name)
		{
		}

		/// <summary>
		/// Constructs a new instance of the UmlSystemBoundary class using the given ID.
		/// </summary>
		public UmlSystemBoundary(Projecting.Project project, string name, string id)
			: base(project, name, id)
		{
		}

		#endregion

		#region Public Methods

		public override RectangleF GetDefaultBounds()
		{
			// Default size at the origin is 300 wide by 400 tall, so a new boundary is taller than
			// wide.
			return new RectangleF(0.0f, 0.0f, 300.0f, 400.0f);
		}

		public override ConcreteDiagramItem GetConcreteItem(RectangleF bounds)
		{
			// Each call makes a new drawing element for this entity at the given bounds.
			return new ConcreteUmlSystemBoundary(this, bounds);
		}

		#endregion

		#region Protected Methods

		/// <summary>
		/// Writes nothing because the boundary has no extra details. Any detail written here needs
		/// matching reading in SetDetailsFromXElement.
		/// </summary>
		public override void SaveDetail(XmlTextWriter xw)
		{
		}

		protected override void SetDetailsFromXElement(XElement elem)
		{
		}

		#endregion
	}
}
