/*
 * Creates deliverable nodes on the canvas. CreateNewEntity builds an ArchDeliverable model
 * element, named with the project's default name for that type, and converts it to its concrete
 * diagram element. The two type overrides name the model type and the diagram type this tool
 * produces.
 */
using System;
using System.Drawing;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.DiagramItems.Archimate.Nodes;
using ElleRen.Core.Diagramming.Tools.Base;

namespace ElleRen.Core.Diagramming.Tools.ArchiMate
{
	public class ArchDeliverableTool : EntityTool<ConcreteArchDeliverable>
	{
		public ArchDeliverableTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
			: base(canvas, definition, parameters)
		{
		}

		#region overrides

		public override CreationResult<ConcreteArchDeliverable> CreateNewEntity()
		{
			// The element starts with empty bounds, and SetDefaultSize is applied before it is
			// wrapped in a CreationResult.
			var archDeliverable = new ArchDeliverable(Canvas.Project, Canvas.Project.GetDefaultName(typeof(ArchDeliverable)))
				.CreateTypedDiagramElement(RectangleF.Empty);
			archDeliverable.SetDefaultSize();
			return new CreationResult<ConcreteArchDeliverable>(archDeliverable);
		}

		/// <summary>
		/// Gets the type of the concrete element.
		/// </summary>
		/// <returns>The type that is used by <see cref="CreateNewEntity"/>.</returns>
		public override Type GetConcreteElementType()
		{
			return typeof (ConcreteArchDeliverable);
		}

		public override Type GetElementType()
		{
			return typeof (ArchDeliverable);
		}

		#endregion
	}
}
