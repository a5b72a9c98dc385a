/*
 * Entity tool for semaphores. It reports the concrete and model semaphore types.
 */
using System;
using ElleRen.Canvas;
using ElleRen.Core.Projecting;
using ElleRen.DiagramTools.Base;
using ElleRen.Core.DiagramItems.Concurrency;

namespace ElleRen.DiagramTools.Concurrency
{
	public class SemaphoreTool : EntityTool<ConcreteConcurrencySemaphore>
	{
		public SemaphoreTool(CanvasProcessor canvas)
			: base(canvas)
		{
		}

		#region EntityTool Members

		public override ConcreteConcurrencySemaphore CreateNewEntity()
		{
			// The semaphore takes the project's default name for its type; its diagram element
			// starts with empty bounds, to be positioned later by a caller.
			ConcreteConcurrencySemaphore entity = new ConcurrencySemaphore(
				Canvas.Project, Canvas.Project.GetDefaultName(
				typeof(ConcurrencySemaphore), null)).CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);
			
			// Adds the tool's stereotype only when one is set.
			if (!string.IsNullOrEmpty(stereotype))
			{
				entity.AddStereotype(Stereotype);
			}

			return entity;
		}

		public override Type GetConcreteElementType()
		{
			return typeof(ConcreteConcurrencySemaphore);
		}

		public override Type GetElementType()
		{
			return typeof(ConcurrencySemaphore);
		}

		#endregion
	}
}
