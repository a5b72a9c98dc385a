/*
 * The model side of a BPMN event sub-process, built as an activity with the type name
 * "bpmn-event-sub-process". CreateTypedDiagramElement pairs it with a ConcreteBpmnEventSubProcess
 * placed at the given bounds.
 */
using System;
using ElleRen.Core.Projecting;
using System.Drawing;
using ElleRen.ProjectXml;
using RenneTo;

namespace ElleRen.Core.DiagramItems.Bpmn
{
	[Serializable]
	public class BpmnEventSubProcess : BpmnActivity<ConcreteBpmnEventSubProcess>
	{
		public override string TypeName
		{
			get { return "bpmn-event-sub-process"; }
		}

		protected BpmnEventSubProcess()
		{
		}

		public BpmnEventSubProcess(Project project, string name)
			: base(project, name)
		{
		}

		public BpmnEventSubProcess(Project project, string name, string id)
			: base(project, name, id)
		{
		}

		public override ConcreteBpmnEventSubProcess CreateTypedDiagramElement(RectangleF bounds)
		{
			return new ConcreteBpmnEventSubProcess(this, bounds);
		}
	}
}
