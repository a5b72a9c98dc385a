/*
 * Entity tool for timers. It reports the concrete and model timer types.
 */
using System;
using ElleRen.Canvas;
using ElleRen.Core.Projecting;
using ElleRen.DiagramTools.Base;
using ElleRen.Core.DiagramItems.Concurrency;

namespace ElleRen.DiagramTools.Concurrency
{
	public class TimerTool : EntityTool<ConcreteConcurrencyTimer>
	{
		public TimerTool(CanvasProcessor canvas)
			: base(canvas)
		{
		}

		#region EntityTool Members

		public override ConcreteConcurrencyTimer CreateNewEntity()
		{
			// Each timer gets the project's default name for the timer type and a diagram element
			// with empty bounds for a caller to place.
			ConcreteConcurrencyTimer entity = new ConcurrencyTimer(
				Canvas.Project, Canvas.Project.GetDefaultName(
				typeof(ConcurrencyTimer), null)).CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);

			// The tool's stereotype is attached only when it is non-empty.
			if (!string.IsNullOrEmpty(stereotype))
			{
				entity.AddStereotype(Stereotype);
			}
			
			return entity;
		}

		public override Type GetConcreteElementType()
		{
			return typeof(ConcreteConcurrencyTimer);
		}

		public override Type GetElementType()
		{
			return typeof(ConcurrencyTimer);
		}

		#endregion
	}
}
