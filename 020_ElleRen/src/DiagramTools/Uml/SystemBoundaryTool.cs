using System;
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.DiagramTools.Base;

namespace ElleRen.DiagramTools.Uml
{
	/// <summary>
	/// Represents all the settings and character of a tool which
	/// creates a UML system boundary
	/// </summary>
	public class SystemBoundaryTool : EntityTool<ConcreteUmlSystemBoundary>
	{
		public override ConcreteUmlSystemBoundary CreateNewEntity()
		{
			// No stereotype is passed to the name lookup and none is added; this tool has no
			// stereotype constructor.
			var result = new UmlSystemBoundary(Canvas.Project, Canvas.Project.GetDefaultName(typeof(UmlSystemBoundary))).CreateTypedDiagramElement();
			// The boundary is returned at its default size.
			result.SetDefaultSize();
			return result;
		}

		public SystemBoundaryTool(CanvasProcessor canvas)
			: base(canvas)
		{
		}

		public override Type GetElementType()
		{
			return typeof(UmlSystemBoundary);
		}

		public override Type GetConcreteElementType()
		{
			return typeof(ConcreteUmlSystemBoundary);
		}
	}
}
