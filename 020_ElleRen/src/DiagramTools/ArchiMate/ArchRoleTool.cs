using System;
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.Archimate.Nodes;
using ElleRen.DiagramTools.Base;

namespace ElleRen.DiagramTools.ArchiMate
{
	/// <summary>
	/// Canvas tool that places a new role node, built by CreateNewEntity.
	/// </summary>
	public class ArchRoleTool : EntityTool<ConcreteArchRole>
	{
		public ArchRoleTool(CanvasProcessor canvas)
			: base(canvas)
		{
		}

		#region overrides

		public override ConcreteArchRole CreateNewEntity()
		{
			// The default name comes from the project and is keyed by the model type ArchRole, not
			// by the concrete diagram type.
			var archRole = new ArchRole(Canvas.Project, Canvas.Project.GetDefaultName(typeof(ArchRole)))
				.CreateTypedDiagramElement();
			// Size is set before returning so the node is placed with its default size.
			archRole.SetDefaultSize();
			return archRole;
		}

		/// <summary>
		/// Gets the type of the concrete element.
		/// </summary>
		/// <returns>The type that is used by <see cref="CreateNewEntity"/>.</returns>
		public override Type GetConcreteElementType()
		{
			return typeof (ConcreteArchRole);
		}

		public override Type GetElementType()
		{
			return typeof (ArchRole);
		}

		#endregion
	}
}
