/*
 * Creates UML pins: CreateNewEntity names a UmlPin by the project's default for that type and
 * stereotype, wraps it in its typed diagram element, adds the stereotype if set, and gives it its
 * default size before returning it.
 */
using System;
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.DiagramTools.Base;

namespace ElleRen.DiagramTools.Uml
{
	/// <summary>
	/// Represents all the settings and capabilities of a tool used to create
	/// a UML pin
	/// </summary>
	public class PinTool : EntityTool<ConcreteUmlPin>
	{
		public override ConcreteUmlPin CreateNewEntity()
		{
			var result = new UmlPin(Canvas.Project, Canvas.Project.GetDefaultName(typeof(UmlPin), stereotype))
				.CreateTypedDiagramElement();
			if (!string.IsNullOrEmpty(stereotype))
				result.AddStereotype(Stereotype);
			result.SetDefaultSize();
			return result;
		}

		public PinTool(CanvasProcessor canvas)
			: base(canvas)
		{
		}
		/// <summary>
		/// The stereotype feeds both the default name and the tag on each new pin.
		/// </summary>
		public PinTool(CanvasProcessor canvas, string stereotype)
			: base(canvas)
		{
			this.stereotype = stereotype;
		}

		public override Type GetElementType()
		{
			return typeof(UmlPin);
		}

		public override Type GetConcreteElementType()
		{
			return typeof(ConcreteUmlPin);
		}
	}
}
