/*
 * Model element for a connector with no detail data: SaveDetail and SetDetailsFromXElement do
 * nothing. It cannot be moved to another container, and its diagram shape is built from this
 * element and the requested bounds.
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
	public class UmlConnector : ModelElement<ConcreteUmlConnector>, IUmlEntity {
		public override string TypeName { get { return "connector"; } }
		/// <summary>
		/// Returning false keeps the connector in its current container.
		/// </summary>
		public override bool AllowContainerChange { get { return false; } }

		protected UmlConnector() : base() { }

		public UmlConnector(Projecting.Project project, string name) : base(project, name) { }

		public UmlConnector(Projecting.Project project, string name, string id) : base(project, name, id) { }

		public override ConcreteUmlConnector CreateTypedDiagramElement(RectangleF bounds) {
			return new ConcreteUmlConnector(this, bounds);
		}

		public override void SaveDetail(XmlTextWriter xw) { }

		public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
	}

}
