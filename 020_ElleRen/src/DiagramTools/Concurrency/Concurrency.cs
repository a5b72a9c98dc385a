/*
 * Palette tools for three concurrency-diagram elements: a hardware boundary, a pool and an event
 * flag. Each tool's CreateNewEntity builds the model element and names it with the project's
 * default name for that model type. It then turns the model element into a typed diagram element
 * from an empty rectangle and adds the tool's stereotype when one is set. The two type methods
 * report the concrete diagram type and the model type that the tool produces.
 */
namespace ElleRen.DiagramTools.Concurrency
{
    using ElleRen.Canvas;
    using ElleRen.Core.DiagramItems.Concurrency;
    using ElleRen.Core.Projecting;
    using ElleRen.DiagramTools.Base;
    using System;
    using System.Drawing;

    public class HardwareBoundaryTool : EntityTool<ConcreteConcurrencyHardwareBoundary>
	{
		public HardwareBoundaryTool (CanvasProcessor canvas) : base(canvas)
		{
        }

		public override ConcreteConcurrencyHardwareBoundary CreateNewEntity ()
		{
			// The model element's name comes from GetDefaultName for its own type. The diagram
			// element starts from RectangleF.Empty, so this method gives it no position or size of
			// its own.
			ConcreteConcurrencyHardwareBoundary concreteHardwareBoundary = new ConcurrencyHardwareBoundary (this.Canvas.Project, this.Canvas.Project.GetDefaultName (typeof (ConcurrencyHardwareBoundary), null)).CreateTypedDiagramElement (RectangleF.Empty);
			// A null or empty stereotype skips the tagging step, so a tool without a stereotype
			// yields a plain element.
			if (!string.IsNullOrEmpty (this.stereotype))
			{
				concreteHardwareBoundary.AddStereotype (this.Stereotype);
			}
			return concreteHardwareBoundary;
		}

        public override Type GetConcreteElementType()
        {
            return typeof (ConcreteConcurrencyHardwareBoundary);
        }

        public override Type GetElementType()
        {
            return typeof(ConcurrencyHardwareBoundary);
        }
    }

	public class PoolTool : EntityTool<ConcreteConcurrencyPool>
	{
		public PoolTool (CanvasProcessor canvas) : base(canvas)
		{
		}

		public override ConcreteConcurrencyPool CreateNewEntity ()
		{
			ConcreteConcurrencyPool concretePool = new ConcurrencyPool (this.Canvas.Project, this.Canvas.Project.GetDefaultName (typeof (ConcurrencyPool), null)).CreateTypedDiagramElement (RectangleF.Empty);
			// The pool uses the same rule as the hardware boundary: the stereotype is added only
			// when it is non-empty.
			if (!string.IsNullOrEmpty (this.stereotype))
			{
				concretePool.AddStereotype (this.Stereotype);
			}
			return concretePool;
		}

        public override Type GetConcreteElementType()
        {
            return typeof (ConcreteConcurrencyPool);
        }

        public override Type GetElementType()
        {
            return typeof (ConcurrencyPool);
        }
    }

	public class EventFlagTool : EntityTool<ConcreteConcurrencyEventFlag>
	{
		public EventFlagTool (CanvasProcessor canvas) : base(canvas)
		{
		}

		public override ConcreteConcurrencyEventFlag CreateNewEntity ()
		{
			ConcreteConcurrencyEventFlag concreteHardwareBoundary = new ConcurrencyEventFlag (this.Canvas.Project, this.Canvas.Project.GetDefaultName (typeof (ConcurrencyEventFlag), null)).CreateTypedDiagramElement (RectangleF.Empty);
			// The event flag uses the same stereotype rule as the other two concurrency tools.
			if (!string.IsNullOrEmpty (this.stereotype))
			{
				concreteHardwareBoundary.AddStereotype (this.Stereotype);
			}
			return concreteHardwareBoundary;
		}

        public override Type GetConcreteElementType()
        {
            return typeof (ConcreteConcurrencyEventFlag);
        }

        public override Type GetElementType()
        {
            return typeof (ConcurrencyEventFlag);
        }
    }
}
