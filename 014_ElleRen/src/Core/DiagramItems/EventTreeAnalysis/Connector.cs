/*
 * Model-side relation for event-tree connections, saved under the type name "eta-connector". Its
 * only behaviour is creating its diagram element, and it writes no extra details.
 */
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;
using System;
using ElleRen.Core.Projecting.Filters;
using ElleRen.Core.DiagramItems.Concrete;
using System.Drawing;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.AI;
using ElleRen.Core.Configuration;
using System.Xml;

namespace ElleRen.Core.DiagramItems.EventTreeAnalysis
{
	[Serializable]
	public class Connector : AbstractRelation<ConcreteConnector>
	{
		public override string TypeName => "eta-connector";


		protected Connector()
		{ }

		public Connector(Projecting.Project project, string name)
			: base(project, name)
		{ }

		public Connector(Projecting.Project project, string name, string id)
			: base(project, name, id)
		{ }

		public override ConcreteConnector CreateTypedDiagramElement(RectangleF bounds)
		{
			// Ignores the bounds argument and builds the element from this relation alone.
			return new ConcreteConnector(this);
		}

		public override void SaveDetail(XmlTextWriter xw)
		{
		}
	}
}
