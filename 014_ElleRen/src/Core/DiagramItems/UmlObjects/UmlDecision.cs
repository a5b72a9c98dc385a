/*
 * Model element for a decision node in an activity flow, with the type name decision and no detail
 * data. SaveDetail writes nothing and SetDetailsFromXElement reads nothing.
 * CreateTypedDiagramElement passes this element and its bounds to ConcreteUmlDecision.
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
	public class UmlDecision : ModelElement<ConcreteUmlDecision>, IUmlEntity {
		public override string TypeName { get { return "decision"; } }

		protected UmlDecision() : base() { }

		public UmlDecision(Projecting.Project project, string name) : base(project, name) { }

		public UmlDecision(Projecting.Project project, string name, string id) : base(project, name, id) { }

		public override ConcreteUmlDecision CreateTypedDiagramElement(RectangleF bounds) {
			return new ConcreteUmlDecision(this, bounds);
		}

		public override void SaveDetail(XmlTextWriter xw) { }

		protected override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
	}

}
