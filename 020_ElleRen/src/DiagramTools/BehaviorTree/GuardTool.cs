/*
 * Creates behavior-tree guards: CreateNewEntity makes a new Guard model with the project's default
 * name for Guard, wraps it in a diagram element and sizes it.
 */
using System;
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.BehaviorTrees;

namespace ElleRen.DiagramTools.BehaviorTree
{
    public class GuardTool : Base.EntityTool<ConcreteGuard>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
    	public GuardTool(CanvasProcessor canvas)
			:base(canvas)
		{
		}

        #region EntityTool Members

        public override ConcreteGuard CreateNewEntity()
		{
            // Because it starts from RectangleF.Empty, the element gets its size only from
            // SetDefaultSize.
            ConcreteGuard element = new Guard(Canvas.Project, Canvas.Project.GetDefaultName(typeof(Guard))).CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);
            element.SetDefaultSize();
            return element;
		}

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteGuard);
        }

        public override Type GetElementType()
        {
            return typeof(Guard);
        }

        #endregion
    }
}
