using System;
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.DiagramTools.Base;

namespace ElleRen.DiagramTools.Uml
{
	/// <summary>
	/// Represents all the settings and character of a tool which
	/// creates a UML terminate node
	/// </summary>
	class TerminateNodeTool : EntityTool<ConcreteUmlTerminateNode>
	{
		public override ConcreteUmlTerminateNode CreateNewEntity()
		{
			// Returned without SetDefaultSize, unlike most entity tools here, so the node keeps
			// whatever size its diagram element starts with.
			return new UmlTerminateNode(Canvas.Project, Canvas.Project.GetDefaultName(typeof(UmlTerminateNode))).CreateTypedDiagramElement();
		}

		public TerminateNodeTool(CanvasProcessor canvas)
			: base(canvas)
		{
		}

		public override Type GetElementType()
		{
			return typeof(UmlTerminateNode);
		}

		public override Type GetConcreteElementType()
		{
			return typeof(ConcreteUmlTerminateNode);
		}
	}
}
