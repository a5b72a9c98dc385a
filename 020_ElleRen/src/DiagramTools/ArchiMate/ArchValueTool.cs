using System;
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.Archimate.Nodes;
using ElleRen.DiagramTools.Base;

namespace ElleRen.DiagramTools.ArchiMate
{
	/// <summary>
	/// Canvas tool that places a new value node, built by CreateNewEntity.
	/// </summary>
	public class ArchValueTool : EntityTool<ConcreteArchValue>
	{
		public ArchValueTool(CanvasProcessor canvas)
			: base(canvas)
		{
		}

		#region overrides

		public override ConcreteArchValue CreateNewEntity()
		{
			// The default name is keyed by the model type ArchValue, matching GetElementType
			// rather than the concrete type.
			var archValue = new ArchValue(Canvas.Project, Canvas.Project.GetDefaultName(typeof(ArchValue)))
				.CreateTypedDiagramElement();
			// Size is set before the node is returned for placement.
			archValue.SetDefaultSize();
			return archValue;
		}

		/// <summary>
		/// Gets the type of the concrete element.
		/// </summary>
		/// <returns>The type that is used by <see cref="CreateNewEntity"/>.</returns>
		public override Type GetConcreteElementType()
		{
			return typeof (ConcreteArchValue);
		}

		public override Type GetElementType()
		{
			return typeof (ArchValue);
		}

		#endregion
	}
}
