/*
 * Model element drawn as a control shape, with the type name uml-control and no detail data.
 * SaveDetail and SetDetailsFromXElement do nothing, so only base data reaches the project XML.
 * CreateTypedDiagramElement passes this element and the requested bounds to ConcreteUmlControl.
 */
using System;
using System.CodeDom;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Code;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Searching;
using ElleRen.Core.SiUtils;
using ElleRen.Core.Utils;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.UmlObjects {
	[Serializable]
	public class UmlControl : ModelElement<ConcreteUmlControl>, IUmlEntity {
		public override string TypeName { get { return "uml-control"; } }

		protected UmlControl() : base() { }

		public UmlControl(Projecting.Project project, string name) : base(project, name) { }

		public UmlControl(Projecting.Project project, string name, string id) : base(project, name, id) { }

		public override ConcreteUmlControl CreateTypedDiagramElement(RectangleF bounds) {
			return new ConcreteUmlControl(this, bounds);
		}

		public override void SaveDetail(XmlTextWriter xw) { }

		public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
	}
}
