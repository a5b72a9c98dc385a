/*
 * Model element for flowchart data items, keyed by the type name "flowchart-data". It creates
 * ConcreteData diagram elements on request, and its detail save and load overrides are empty, so
 * it stores nothing of its own.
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
	public class Data : ModelElement<ConcreteData>, IFlowChartItem
	{
		public override string TypeName
		{
			get { return "flowchart-data"; }
		}

		protected Data()
			: base()
		{
		}

		public Data(Project project, string name)
			: base(project, name)
		{
		}

		public Data(Project project, string name, string id)
			: base(project, name, id)
		{
		}

		public override ConcreteData CreateTypedDiagramElement(RectangleF bounds)
		{
			// The new element refers to this model item and starts at the given bounds.
			return new ConcreteData(this, bounds);
		}

		public override void SaveDetail(XmlTextWriter xw)
		{
		}

		public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
		{
		}
	}
}
