using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Projecting;

namespace ElleRen.DiagramItems
{
	/// <summary>
	/// Represents a group of diagram elements.
	/// </summary>
	[Serializable]
	public class AbstractElementGroup : AbstractDiagramItem
	{
		#region Fields and properties

		public override string TypeName {
			get { return "group"; }
		}

		#endregion

		#region Constructors

		protected AbstractElementGroup() : base() { }

		/// <summary>
		/// Initializes a new item of this type in the specified Project with the specified name.
		/// </summary>
		/// <param name="project">The Project that is used to contain this item.</param>
		/// <param name="name">The name of this item.</param>
		public AbstractElementGroup(Project project, string name) : base(project, name) { }

		/// <summary>
		/// Initializes a new item of this type in the specified Project with the specified name and Id.
		/// </summary>
		/// <param name="project">The Project that is used to contain this item.</param>
		/// <param name="name">The name of this item.</param>
		/// <param name="uid">The id to give to this item.</param>
		public AbstractElementGroup(Project project, string name, string uid) : base(project, name, uid) { }

		#endregion
		
		#region Methods

		/// <summary>
		/// The abstract group has no stored detail; its visual form is an ElementGroup.
		/// </summary>
		public override ConcreteDiagramItem GetConcreteItem(RectangleF bounds)
		{
			return new ElementGroup(this, bounds);
		}

		public override void SaveDetail(XmlTextWriter xw)
		{
		}

		protected override void SetDetailsFromXElement(XElement elem)
		{
		}

		#endregion
	}
}
