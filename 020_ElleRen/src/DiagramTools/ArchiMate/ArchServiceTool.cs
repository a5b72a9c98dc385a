using System;
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.Archimate.Nodes;
using ElleRen.DiagramTools.Base;

namespace ElleRen.DiagramTools.ArchiMate
{
	/// <summary>
	/// Canvas tool that places a new service node, built by CreateNewEntity.
	/// </summary>
	public class ArchServiceTool : EntityTool<ConcreteArchService>
	{
		public ArchServiceTool(CanvasProcessor canvas)
			: base(canvas)
		{
		}

		#region overrides

		public override ConcreteArchService CreateNewEntity()
		{
			// The default name is asked of the project for the model type ArchService, not the
			// concrete diagram type returned here.
			var archService = new ArchService(Canvas.Project, Canvas.Project.GetDefaultName(typeof(ArchService)))
				.CreateTypedDiagramElement();
			// Size is applied before the node is handed back for placement.
			archService.SetDefaultSize();
			return archService;
		}

		/// <summary>
		/// Gets the type of the concrete element.
		/// </summary>
		/// <returns>The type that is used by <see cref="CreateNewEntity"/>.</returns>
		public override Type GetConcreteElementType()
		{
			return typeof (ConcreteArchService);
		}

		public override Type GetElementType()
		{
			return typeof (ArchService);
		}

		#endregion
	}
}
