using System;
using ElleRen.Core.Projecting;
using System.Drawing;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
	/// <summary>
	/// Represents a UML N-ary association
	/// </summary>
	[Serializable]
	public class UmlNaryAssociation : ModelElement<ConcreteUmlNaryAssociation>, IUmlEntity
	{
		/// <summary>
		/// Type key stored in the project XML; must stay stable for saved files to load.
		/// </summary>
		public override string TypeName
		{
			get { return "uml-n-ary-association"; }
		}

		/// <summary>
		/// Parameterless constructor for deserialization only.
		/// </summary>
		protected UmlNaryAssociation()
		{ }

		/// <summary>
		/// Initializes a new instance of the <see cref="UmlNaryAssociation"/> class.
		/// </summary>
		/// <param name="project">Underlying project.</param>
		/// <param name="name">The point name.</param>
		public UmlNaryAssociation(Project project, string name) : base(project, name)
		{ }

		/// <summary>
		/// Initializes a new instance of the <see cref="UmlNaryAssociation"/> class.
		/// </summary>
		/// <param name="project">Underlying project.</param>
		/// <param name="name">The point name.</param>
		/// <param name="id">The identifier.</param>
		public UmlNaryAssociation(Project project, string name, string id) : base(project, name, id)
		{ }

		public override ConcreteUmlNaryAssociation CreateTypedDiagramElement(RectangleF bounds)
		{
			return new ConcreteUmlNaryAssociation(this, bounds);
		}

		/// <summary>
		/// No extra details; save and load stay empty and must stay symmetric if either gains
		/// content.
		/// </summary>
		public override void SaveDetail(System.Xml.XmlTextWriter xw)
		{ }

		protected override void SetDetailsFromXElement(ProjectXml.SimXmlReader reader, System.Xml.Linq.XElement elem)
		{ }
	}

}
