/*
 * Model element for a conditional node that is marked as a container. It has no detail data, since
 * SaveDetail writes nothing and SetDetailsFromXElement reads nothing. CreateTypedDiagramElement
 * passes this element and the requested bounds to ConcreteUmlConditionalNode, and the constructors
 * forward to the ModelElement base.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Code;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Searching;
using ElleRen.Core.Utils;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.UmlObjects {
	[Serializable]
	public class UmlConditionalNode : ModelElement<ConcreteUmlConditionalNode>, IUmlEntity {
		public override string TypeName { get { return "conditional-node"; } }

		public override bool IsContainer { get { return true; } }

		protected UmlConditionalNode() : base() { }

		public UmlConditionalNode(Projecting.Project project, string name) : base(project, name) { }

		public UmlConditionalNode(Projecting.Project project, string name, string id) : base(project, name, id) { }

		public override ConcreteUmlConditionalNode CreateTypedDiagramElement(RectangleF bounds) {
			return new ConcreteUmlConditionalNode(this, bounds);
		}

		public override void SaveDetail(XmlTextWriter xw) { }

		public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
	}

}
