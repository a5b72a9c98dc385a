using System;
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.DiagramTools.Base;

namespace ElleRen.DiagramTools.Uml
{
	/// <summary>
	/// Represents all the settings and character of a tool which
	/// creates a UML timing frame
	/// </summary>
	public class TimingFrameTool : EntityTool<ConcreteUmlTimingFrame>
	{
		public override ConcreteUmlTimingFrame CreateNewEntity()
		{
			// The diagram element is built by its constructor here rather than by
			// CreateTypedDiagramElement, then given its default size.
			var result = new ConcreteUmlTimingFrame(new UmlTimingFrame(Canvas.Project, Canvas.Project.GetDefaultName(typeof(UmlTimingFrame))));
			result.SetDefaultSize();
			return result;
		}

		public TimingFrameTool(CanvasProcessor canvas)
			: base(canvas)
		{
		}

		public override Type GetElementType()
		{
			return typeof(UmlTimingFrame);
		}

		public override Type GetConcreteElementType()
		{
			return typeof(ConcreteUmlTimingFrame);
		}
	}
}
