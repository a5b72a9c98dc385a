using System;
using System.Drawing;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.DiagramTools.Base;
using ElleRen.Canvas;

namespace ElleRen.DiagramTools.Common
{
	/// <summary>
	/// Tool that places a constraint element, created with empty name and text.
	/// </summary>
	public class ConstraintTool : EntityTool<ConcreteUmlConstraint>
	{
		public ConstraintTool(CanvasProcessor canvas) : base(canvas)
		{
		}

		#region EntityTool Members

		public override ConcreteUmlConstraint CreateNewEntity()
		{
			// The bounds are empty, so the constraint is positioned later.
			ConcreteUmlConstraint entity = new UmlConstraint(Canvas.Project, "", "", "").CreateTypedDiagramElement(Rectangle.Empty);

			if (!string.IsNullOrEmpty(stereotype))
			{
				entity.AddStereotype(Stereotype);
			}

			return entity;
		}

		public override Type GetConcreteElementType()
		{
			return typeof(ConcreteUmlConstraint);
		}

		public override Type GetElementType()
		{
			return typeof(UmlConstraint);
		}

		#endregion
	}
}
