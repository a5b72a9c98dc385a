/*
 * Entity tool for tasks. It reports the concrete and model task types.
 */
using System;
using ElleRen.Canvas;
using ElleRen.Core.Projecting;
using ElleRen.DiagramTools.Base;
using ElleRen.Core.DiagramItems.Concurrency;

namespace ElleRen.DiagramTools.Concurrency
{
	public class TaskTool : EntityTool<ConcreteConcurrencyTask>
	{
		public TaskTool(CanvasProcessor canvas)
			: base(canvas)
		{
		}

		#region EntityTool Members

		public override ConcreteConcurrencyTask CreateNewEntity()
		{
			// The task is named from the project's default name for its type, and its diagram
			// element has empty bounds until placed.
			ConcreteConcurrencyTask entity = new ConcurrencyTask(
				Canvas.Project, Canvas.Project.GetDefaultName(
				typeof(ConcurrencyTask), null)).CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);

			// An empty or missing stereotype leaves the task without one.
			if (!string.IsNullOrEmpty(stereotype))
			{
				entity.AddStereotype(Stereotype);
			}

			return entity;
		}

		public override Type GetConcreteElementType()
		{
			return typeof(ConcreteConcurrencyTask);
		}

		public override Type GetElementType()
		{
			return typeof(ConcurrencyTask);
		}

		#endregion
	}
}
