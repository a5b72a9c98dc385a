/*
 * Entity tool for mutexes. It reports the concrete and model mutex types.
 */
using System;
using ElleRen.Canvas;
using ElleRen.Core.Projecting;
using ElleRen.DiagramTools.Base;
using ElleRen.Core.DiagramItems.Concurrency;

namespace ElleRen.DiagramTools.Concurrency
{
	public class MutexTool : EntityTool<ConcreteConcurrencyMutex>
	{
		public MutexTool(CanvasProcessor canvas)
			: base(canvas)
		{
		}

		#region EntityTool Members

		public override ConcreteConcurrencyMutex CreateNewEntity()
		{
			// Each new mutex gets the project's default name for its type and a diagram element
			// with empty bounds for a caller to place.
			ConcreteConcurrencyMutex entity = new ConcurrencyMutex(
				Canvas.Project, Canvas.Project.GetDefaultName(
				typeof(ConcurrencyMutex), null)).CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);
			
			// A stereotype is attached only when the tool holds a non-empty one.
			if (!string.IsNullOrEmpty(stereotype))
			{
				entity.AddStereotype(Stereotype);
			}

			return entity;
		}

		public override Type GetConcreteElementType()
		{
			return typeof(ConcreteConcurrencyMutex);
		}

		public override Type GetElementType()
		{
			return typeof(ConcurrencyMutex);
		}

		#endregion
	}
}
