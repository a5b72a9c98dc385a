/*
 * Places system-software nodes. CreateNewEntity takes the project's default name for
 * ArchSystemSoftware, creates the model element, converts it to its typed diagram element and
 * applies the default size.
 */
using System;
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.Archimate.Nodes;
using ElleRen.DiagramTools.Base;

namespace ElleRen.DiagramTools.ArchiMate
{
	public class ArchSystemSoftwareTool : EntityTool<ConcreteArchSystemSoftware>
	{
		public ArchSystemSoftwareTool(CanvasProcessor canvas)
			: base(canvas)
		{
		}

		#region overrides

		public override ConcreteArchSystemSoftware CreateNewEntity()
		{
			// The new model element is attached to the canvas's project, and its concrete diagram
			// element is what the tool returns.
			var archSystemSoftware = new ArchSystemSoftware(Canvas.Project, Canvas.Project.GetDefaultName(typeof(ArchSystemSoftware)))
				.CreateTypedDiagramElement();
			archSystemSoftware.SetDefaultSize();
			return archSystemSoftware;
		}

		/// <summary>
		/// Gets the type of the concrete element.
		/// </summary>
		/// <returns>The type that is used by <see cref="CreateNewEntity"/>.</returns>
		public override Type GetConcreteElementType()
		{
			return typeof (ConcreteArchSystemSoftware);
		}

		public override Type GetElementType()
		{
			return typeof (ArchSystemSoftware);
		}

		#endregion
	}
}
