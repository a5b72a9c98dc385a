/*
 * Model element for a collaboration, marked as a container, with no detail data of its own:
 * SaveDetail writes nothing and SetDetailsFromXElement reads nothing. CreateTypedDiagramElement
 * builds its diagram shape by passing this element and the requested bounds to
 * ConcreteUmlCollaboration, and the three constructors only forward to the ModelElement base.
 */
using System;
using System.Linq.Expressions;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Searching;
using ElleRen.ProjectXml;
using ElleRen.Core.Utils;

namespace ElleRen.Core.DiagramItems.UmlObjects {
	[Serializable]
	public class UmlCollaboration : ModelElement<ConcreteUmlCollaboration>, IUmlEntity {
		public override bool IsContainer { get { return true; } }
		public override string TypeName { get { return "collaboration"; } }

		protected UmlCollaboration() : base() { }

		public UmlCollaboration(Projecting.Project project, string name) : base(project, name) { }

		public UmlCollaboration(Projecting.Project project, string name, string id) : base(project, name, id) { }

		public override ConcreteUmlCollaboration CreateTypedDiagramElement(System.Drawing.RectangleF bounds) {
			return new ConcreteUmlCollaboration(this, bounds);
		}

		public override void SaveDetail(XmlTextWriter xw) { }

		public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
	}

}
