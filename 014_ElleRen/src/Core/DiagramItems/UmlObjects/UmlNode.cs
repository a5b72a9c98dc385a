using System;
using ElleRen.Core.Projecting;
using System.Drawing;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
	/// <summary>
	/// Represents UML node.
	/// </summary>
	[Serializable]
	public class UmlNode : ModelElement<ConcreteUmlNode>, IUmlEntity
	{
		/// <summary>
		/// Type key stored in the project XML; must stay stable.
		/// </summary>
		public override string TypeName
		{
			get { return "node"; }
		}

		/// <summary>
		/// Nodes may hold other elements on the diagram.
		/// </summary>
		public override bool IsContainer
		{
			get { return true; }
		}

		/// <summary>
		/// Parameterless constructor for deserialization only.
		/// </summary>
		protected UmlNode()
		{ }

		/// <summary>
		/// Initializes a new instance of the <see cref="UmlNode"/> class.
		/// </summary>
		/// <param name="project">Underlying project.</param>
		/// <param name="name">The point name.</param>
		public UmlNode(Project project, string name) : base(project, name)
		{ }

		/// <summary>
		/// Initializes a new instance of the <see cref="UmlNode"/> class.
		/// </summary>
		/// <param name="project">Underlying project.</param>
		/// <param name="name">The point name.</param>
		/// <param name="id">The identifier.</param>
		public UmlNode(Project project, string name, string id) : base(project, name, id)
		{ }

		public override ConcreteUmlNode CreateTypedDiagramElement(RectangleF bounds)
		{
			return new ConcreteUmlNode(this, bounds);
		}

		/// <summary>
		/// A node keeps no details of its own, so save and load are both empty.
		/// </summary>
		public override void SaveDetail(System.Xml.XmlTextWriter xw)
		{ }

		protected override void SetDetailsFromXElement(ProjectXml.SimXmlReader reader, System.Xml.Linq.XElement elem)
		{ }
	}

}
