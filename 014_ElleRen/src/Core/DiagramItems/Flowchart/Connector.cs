/*
 * Model element for a flowchart connector, identified in projects by the type name
 * "flowchart-connector". Its only behaviour is creating the matching ConcreteConnector for given
 * bounds, and its detail save and load overrides are empty.
 */
using System;
using System.Drawing;
using Microsoft.VisualBasic;
using ElleRen.Core.Common;
using ElleRen.Core.Projecting;
using System.Xml;
using ElleRen.ProjectXml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.Flowchart
{
	[Serializable]
	public class Connector : ModelElement<ConcreteConnector>, IFlowChartItem
	{
		public override string TypeName
		{
			get { return "flowchart-connector"; }
		}

		protected Connector()
			: base()
		{
		}

		public Connector(Project project, string name)
			: base(project, name)
		{
		}

		public Connector(Project project, string name, string id)
			: base(project, name, id)
		{
		}

		public override ConcreteConnector CreateTypedDiagramElement(RectangleF bounds)
		{
			// Each call builds a new diagram element that is linked back to this model item.
			return new ConcreteConnector(this, bounds);
		}

		public override void SaveDetail(XmlTextWriter xw)
		{
		}

		public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
		{
		}
	}
}
