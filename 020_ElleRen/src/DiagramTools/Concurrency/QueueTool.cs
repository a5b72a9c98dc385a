/*
 * Entity tool for queues. It reports the concrete and model queue types.
 */
using System;
using ElleRen.Canvas;
using ElleRen.Core.Projecting;
using ElleRen.DiagramTools.Base;
using ElleRen.Core.DiagramItems.Concurrency;

namespace ElleRen.DiagramTools.Concurrency
{
	public class QueueTool : EntityTool<ConcreteConcurrencyQueue>
	{
		public QueueTool(CanvasProcessor canvas)
			: base(canvas)
		{
		}

		#region EntityTool Members

		public override ConcreteConcurrencyQueue CreateNewEntity()
		{
			// Names the model queue with the project's default name for the queue type and derives
			// a diagram element with empty bounds.
			ConcreteConcurrencyQueue entity = new ConcurrencyQueue(
				Canvas.Project, Canvas.Project.GetDefaultName(
				typeof(ConcurrencyQueue), null)).CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);
			
			
			// Null or empty stereotype: the queue is returned unmarked.
			if (!string.IsNullOrEmpty(stereotype))
			{
				entity.AddStereotype(Stereotype);
			}

			return entity;
		}

		public override Type GetConcreteElementType()
		{
			return typeof(ConcreteConcurrencyQueue);
		}

		public override Type GetElementType()
		{
			return typeof(ConcurrencyQueue);
		}

		#endregion
	}
}
