using System;
using ElleRen.Core.Projecting;
using System.Drawing;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
	/// <summary>
	/// Represents UML Merge element
	/// </summary>
	[Serializable]
	public class UmlMerge : ModelElement<ConcreteUmlMerge>, IUmlEntity
	{
		/// <summary>
		/// Type key stored in the project XML; changing it orphans saved merges.
		/// </summary>
		public override string TypeName
		{
			get { return "merge"; }
		}

		/// <summary>
		/// Parameterless constructor for deserialization only.
		/// </summary>
		protected UmlMerge()
		{ }

		/// <summary>
		/// Initializes a new instance of the <see cref="UmlMerge"/> class.
		/// </summary>
		/// <param name="project">Underlying project.</param>
		/// <param name="name">The point name.</param>
		public UmlMerge(Project project, string name) : base(project, name)
		{ }

		/// <summary>
		/// Initializes a new instance of the <see cref="UmlMerge"/> class.
		/// </summary>
		/// <param name="project">Underlying project.</param>
		/// <param name="name">The point name.</param>
		/// <param name="id">The identifier.</param>
		public UmlMerge(Project project, string name, string id) : base(project, name, id)
		{ }

		public override ConcreteUmlMerge CreateTypedDiagramElement(RectangleF bounds)
		{
			return new ConcreteUmlMerge(this, bounds);
		}

		/// <summary>
		/// A merge has no details beyond the base element, so nothing is written here and nothing
		/// is read back.
		/// </summary>
		public override void SaveDetail(System.Xml.XmlTextWriter xw)
		{ }

		protected override void SetDetailsFromXElement(ProjectXml.SimXmlReader reader, System.Xml.Linq.XElement elem)
		{ }
	}

}
