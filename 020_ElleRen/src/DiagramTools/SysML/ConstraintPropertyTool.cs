/*
 * Creates SysML constraint properties: CreateNewEntity names a SysMLConstraintProperty by the
 * project's default for that type and stereotype, wraps it in its typed diagram element and adds
 * the stereotype when the stereotype field is non-empty.
 */
using System;
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.SysML;
using ElleRen.DiagramTools.Base;

namespace ElleRen.DiagramTools.SysML
{
	public class ConstraintPropertyTool : EntityTool<ConcreteSysMLConstraintProperty>
	{
		public override ConcreteSysMLConstraintProperty CreateNewEntity()
		{
			var result = new SysMLConstraintProperty(Canvas.Project, Canvas.Project.GetDefaultName(typeof(SysMLConstraintProperty), stereotype))
				.CreateTypedDiagramElement();
			if (!string.IsNullOrEmpty(stereotype))
				result.AddStereotype(Stereotype);
			return result;
		}

		public ConstraintPropertyTool(CanvasProcessor canvas)
			: base(canvas)
		{
		}
		/// <summary>
		/// The stereotype feeds both the default name and the tag on each new property.
		/// </summary>
		public ConstraintPropertyTool(CanvasProcessor canvas, string stereotype)
			: base(canvas)
		{
			this.stereotype = stereotype;
		}

		public override Type GetConcreteElementType()
		{
			return typeof(ConcreteSysMLConstraintProperty);
		}

		public override Type GetElementType()
		{
			return typeof(SysMLConstraintProperty);
		}
	}
}
