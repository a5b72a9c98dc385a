using System;
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.Archimate.Nodes;
using ElleRen.DiagramTools.Base;

namespace ElleRen.DiagramTools.ArchiMate
{
	/// <summary>
	/// Canvas tool that places a new deliverable node, built by CreateNewEntity.
	/// </summary>
	public class ArchDeliverableTool : EntityTool<ConcreteArchDeliverable>
	{
		public ArchDeliverableTool(CanvasProcessor canvas)
			: base(canvas)
		{
		}

		#region overrides

		public override ConcreteArchDeliverable CreateNewEntity()
		{
			// The default name is looked up by the model type ArchDeliverable, matching
			// GetElementType rather than the concrete type.
			var archDeliverable = new ArchDeliverable(Canvas.Project, Canvas.Project.GetDefaultName(typeof(ArchDeliverable)))
				.CreateTypedDiagramElement();
			// Size is set before the node is handed back for placement.
			archDeliverable.SetDefaultSize();
			return archDeliverable;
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
