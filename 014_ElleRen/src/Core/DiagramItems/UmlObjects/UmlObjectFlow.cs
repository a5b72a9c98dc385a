using System;
using ElleRen.Core.Projecting;
using System.Drawing;
using ElleRen.Core.Projecting.Comparison;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
	/// <summary>
	/// Represent UML concept object flow
	/// </summary>
	[Serializable]
	public class UmlObjectFlow : AbstractRelation<ConcreteUmlObjectFlow>
	{
		public override string TypeName
		{
			get { return "object-flow"; }
		}

		/// <summary>
		/// Starts empty rather than null so the saved guard attribute is always written.
		/// </summary>
		private string guard = "";

		/// <summary>
		/// Gets or sets the guard.
		/// </summary>
		/// <value>The guard.</value>
		[Comparable]
		public string Guard
		{
			get { return guard; }
			set 
			{
				if (guard != value)
					MarkAsChanged();

				guard = value; 
			}
		}


		protected UmlObjectFlow()
		{ }

		/// <summary>
		/// Initializes a new instance of the <see cref="UmlObjectFlow"/> class.
		/// </summary>
		/// <param name="project">Underlying project.</param>
		/// <param name="name">The control flow name.</param>
		public UmlObjectFlow(Project project, string name)
			: base(project, name)
		{ }

		/// <summary>
		/// Initializes a new instance of the <see cref="UmlObjectFlow"/> class.
		/// </summary>
		/// <param name="project">Underlying project.</param>
		/// <param name="name">The control flow name.</param>
		/// <param name="id">The identifier.</param>
		public UmlObjectFlow(Project project, string name, string id)
			: base(project, name, id)
		{ }

		public override ConcreteUmlObjectFlow CreateTypedDiagramElement(RectangleF bounds)
		{
			// Bounds are ignored; a relation's shape comes from its ends.
			return new ConcreteUmlObjectFlow(this);
		}
		public override void SaveDetail(System.Xml.XmlTextWriter xw)
		{
			xw.WriteStartElement("object-flow");
			xw.WriteAttributeString("guard", this.Guard);
			xw.WriteEndElement();
		}

		public override void SetDetailsFromXElement(ProjectXml.SimXmlReader reader, System.Xml.Linq.XElement elem)
		{
			// Base details are read first; the guard is optional for files without an object-flow
			// element.
			base.SetDetailsFromXElement(reader, elem);

			var cf = elem.Element("object-flow");

			if (cf == null) return;

			this.Guard = XmlUtils.GetValue(cf.Attribute("guard"));
		}
	}
}
