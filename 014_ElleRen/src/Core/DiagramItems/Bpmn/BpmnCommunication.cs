/*
 * The model side of a BPMN communication element. It reports the type name "bpmn-communication",
 * and CreateTypedDiagramElement builds the ConcreteBpmnCommunication that draws it at the given
 * bounds. Its SaveDetail and SetDetailsFromXElement overrides are empty, so saving and loading
 * handle nothing beyond the base class.
 */
using System;
using ElleRen.Core.Projecting;
using System.Xml;
using ElleRen.ProjectXml;
using System.Xml.Linq;
using System.Drawing;
using System.Xml.XPath;
using RenneTo;

namespace ElleRen.Core.DiagramItems.Bpmn
{
	[Serializable]
	public class BpmnCommunication : ModelElement<ConcreteBpmnCommunication>
	{
		public override string TypeName
		{
			get { return "bpmn-communication"; }
		}

		protected BpmnCommunication()
		{
		}

		public BpmnCommunication(Project project, string name)
			: base(project, name)
		{
		}

		public BpmnCommunication(Project project, string name, string id)
			: base(project, name, id)
		{
		}

		public override ConcreteBpmnCommunication CreateTypedDiagramElement(RectangleF bounds)
		{
			return new ConcreteBpmnCommunication(this, bounds);
		}

		public override void SaveDetail(XmlTextWriter xw)
		{
		}

		public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
		{
		}
	}
}
