/*
 * Model element for flowchart database items, keyed by the type name "flowchart-database". It
 * creates ConcreteDatabase diagram elements for given bounds, and its detail save and load
 * overrides are empty, so it stores no details of its own.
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
	public class Database : ModelElement<ConcreteDatabase>, IFlowChartItem
	{
		public override string TypeName
		{
			get { return "flowchart-database"; }
		}

		protected Database()
			: base()
		{
		}

		public Database(Project project, string name)
			: base(project, name)
		{
		}

		public Database(Project project, string name, string id)
			: base(project, name, id)
		{
		}

		public override ConcreteDatabase CreateTypedDiagramElement(RectangleF bounds)
		{
			// Each call returns a fresh element that is tied to this model item.
			return new ConcreteDatabase(this, bounds);
		}

		public override void SaveDetail(XmlTextWriter xw)
		{
		}

		public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
		{
		}
	}
}
