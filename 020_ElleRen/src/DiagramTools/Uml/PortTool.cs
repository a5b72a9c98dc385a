/*
 * Creates UML ports: CreateNewEntity names a UmlPort by the project's default for that type and
 * stereotype, wraps it in its typed diagram element, adds the stereotype if set, and applies the
 * default size.
 */
using System;
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.DiagramTools.Base;

namespace ElleRen.DiagramTools.Uml
{
	public class PortTool : EntityTool<ConcreteUmlPort>
	{
		public override ConcreteUmlPort CreateNewEntity()
		{
			var result = new UmlPort(Canvas.Project, Canvas.Project.GetDefaultName(typeof(UmlPort), stereotype))
				.CreateTypedDiagramElement();
			if (!string.IsNullOrEmpty(stereotype))
				result.AddStereotype(Stereotype);
			result.SetDefaultSize();
			return result;
		}

		public PortTool(CanvasProcessor canvas)
			: base(canvas)
		{
		}
		/// <summary>
		/// The one-argument constructor leaves the stereotype unset, so no tag is added.
		/// </summary>
		public PortTool(CanvasProcessor canvas, string stereotype)
			: base(canvas)
		{
			this.stereotype = stereotype;
		}

		public override Type GetElementType()
		{
			return typeof(UmlPort);
		}

		public override Type GetConcreteElementType()
		{
			return typeof(ConcreteUmlPort);
		}
	}
}
