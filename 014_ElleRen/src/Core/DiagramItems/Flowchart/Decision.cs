/*
 * Model element for flowchart decisions. Unlike the sibling items, it exposes its type name as a
 * public constant, so other code can match the "flowchart-decision" tag without an instance. It
 * creates ConcreteDecision elements and saves or loads no details of its own.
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
	public class Decision : ModelElement<ConcreteDecision>, IFlowChartItem
	{
		/// <summary>
		/// TypeName returns this constant, so the two always agree.
		/// </summary>
		public const string ElementTypeName = "flowchart-decision";

		public override string TypeName
		{
			get { return ElementTypeName; }
		}

		protected Decision()
			: base()
		{
		}

		public Decision(Project project, string name)
			: base(project, name)
		{
		}

		public Decision(Project project, string name, string id)
			: base(project, name, id)
		{
		}

		public override ConcreteDecision CreateTypedDiagramElement(RectangleF bounds)
		{
			// Each call builds a new diagram element that is bound to this decision.
			return new ConcreteDecision(this, bounds);
		}

		public override void SaveDetail(XmlTextWriter xw)
		{
		}

		public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
		{
		}
	}
}
