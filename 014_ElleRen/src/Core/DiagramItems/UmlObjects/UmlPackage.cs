using System;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Uml.Interfaces;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Utils;
using System.Drawing;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
	/// <summary>
	/// Represents UML Package
	/// </summary>
	[Serializable]
	public class UmlPackage : ModelElement<ConcreteUmlPackage>, IUmlEntity, IUmlPackageableElement
	{
		public override string TypeName
		{
			get { return "package"; }
		}

		/// <summary>
		/// Optional namespace URI; null or blank means none is saved.
		/// </summary>
		private string uri;
		[Comparable]
		public string Uri
		{
			get { return uri; }
			set 
			{
				// Assigning the same value neither marks a change nor writes.
				if (uri == value)
					return;

				MarkAsChanged();
				uri = value;
			}
		}

		public override bool IsContainer
		{
			get { return true; }
		}


		protected UmlPackage()
		{ }

		/// <summary>
		/// Initializes a new instance of the <see cref="UmlPackage" /> class.
		/// </summary>
		/// <param name="project">Underlying project.</param>
		/// <param name="name">The name.</param>
		public UmlPackage(Project project, string name) : base(project, name)
		{ }

		/// <summary>
		/// Initializes a new instance of the <see cref="UmlPackage" /> class.
		/// </summary>
		/// <param name="project">Underlying project.</param>
		/// <param name="name">The name.</param>
		/// <param name="id">The identifier.</param>
		public UmlPackage(Project project, string name, string id) : base(project, name, id)
		{ }

		public override ConcreteUmlPackage CreateTypedDiagramElement(RectangleF bounds)
		{
			return new ConcreteUmlPackage(this, bounds);
		}

		public override void SaveDetail(System.Xml.XmlTextWriter xw)
		{
			// The package element is omitted when the URI is blank, and loading then leaves it
			// unset.
			if (!String.IsNullOrWhiteSpace(uri))
			{
				xw.WriteStartElement("package");
				xw.WriteAttributeString("uri", uri);
				xw.WriteEndElement();
			}
		}

		protected override void SetDetailsFromXElement(ProjectXml.SimXmlReader reader, XElement elem)
		{
			var cf = elem.Element("package");

			if (cf == null) return;

			// Assigns the field directly, so loading does not mark the package as changed.
			uri = XmlUtils.GetValue(cf.Attribute("uri"));
		}
	}
}
