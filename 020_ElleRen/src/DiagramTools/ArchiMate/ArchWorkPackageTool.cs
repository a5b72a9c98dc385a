/*
 * Creates work-package nodes. CreateNewEntity makes an ArchWorkPackage model element with the
 * project's default name for that type, turns it into its typed diagram element, gives it the
 * default size and returns it. The type overrides report the model and concrete types.
 */
using System;
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.Archimate.Nodes;
using ElleRen.DiagramTools.Base;

namespace ElleRen.DiagramTools.ArchiMate
{
	public class ArchWorkPackageTool : EntityTool<ConcreteArchWorkPackage>
	{
		public ArchWorkPackageTool(CanvasProcessor canvas)
			: base(canvas)
		{
		}

		#region overrides

		public override ConcreteArchWorkPackage CreateNewEntity()
		{
			var workPackage = new ArchWorkPackage(Canvas.Project, Canvas.Project.GetDefaultName(typeof(ArchWorkPackage)))
				.CreateTypedDiagramElement();
			workPackage.SetDefaultSize();
			return workPackage;
		}

		/// <summary>
		/// Gets the type of the concrete element.
		/// </summary>
		/// <returns>The type that is used by <see cref="CreateNewEntity"/>.</returns>
		public override Type GetConcreteElementType()
		{
			return typeof (ConcreteArchWorkPackage);
		}

		public override Type GetElementType()
		{
			return typeof (ArchWorkPackage);
		}

		#endregion
	}
}
