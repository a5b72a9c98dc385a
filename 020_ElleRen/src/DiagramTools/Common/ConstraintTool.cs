/*
 * Entity tool for constraints. It reports the concrete and model constraint types.
 */
using System;
using System.Drawing;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.Diagramming.Canvas;

namespace ElleRen.Core.Diagramming.Tools.Common
{
	public class ConstraintTool : EntityTool<ConcreteUmlConstraint>
	{
		public ConstraintTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
		{
		}

		#region EntityTool Members

		public override CreationResult<ConcreteUmlConstraint> CreateNewEntity()
		{
			// Builds a model constraint from three empty strings and derives its diagram element
			// with empty bounds, so the element has no position or size until a caller sets them.
			// CreationResult wraps the element for the caller.
			ConcreteUmlConstraint entity = new UmlConstraint(Canvas.Project, "", "", "").CreateTypedDiagramElement(Rectangle.Empty);

			return new CreationResult<ConcreteUmlConstraint>(entity);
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
