/*
 * Model element drawn as an entity shape, with the type name uml-entity and no detail data.
 * SaveDetail and SetDetailsFromXElement do nothing. CreateTypedDiagramElement passes this element
 * and the requested bounds to ConcreteUmlEntityElement.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.UmlObjects {
	[Serializable]
	public class UmlEntityElement : ModelElement<ConcreteUmlEntityElement>, IUmlEntity {
		public override string TypeName { get { return "uml-entity"; } }

		protected UmlEntityElement() : base() { }

		public UmlEntityElement(Projecting.Project project, string name) : base(project, name) { }

		public UmlEntityElement(Projecting.Project project, string name, string id) : base(project, name, id) { }

		public override ConcreteUmlEntityElement CreateTypedDiagramElement(RectangleF bounds) {
			return new ConcreteUmlEntityElement(this, bounds);
		}

		public override void SaveDetail(XmlTextWriter xw) { }

		public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
	}

}
