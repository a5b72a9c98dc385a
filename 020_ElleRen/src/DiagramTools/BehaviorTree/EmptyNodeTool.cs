/*
 * Creates behavior-tree empty nodes: CreateNewEntity builds a new EmptyNode model under the
 * project's default name for that type and wraps it in a diagram element.
 */
using System;
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.BehaviorTrees;

namespace ElleRen.DiagramTools.BehaviorTree
{
    public class EmptyNodeTool : Base.EntityTool<ConcreteEmptyNode>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
    	public EmptyNodeTool(CanvasProcessor canvas)
			:base(canvas)
		{
		}
        
        #region EntityTool Members

        public override ConcreteEmptyNode CreateNewEntity()
		{
            // The element starts with RectangleF.Empty bounds, so SetDefaultSize on the next line
            // decides its size.
            ConcreteEmptyNode element = new EmptyNode(Canvas.Project, Canvas.Project.GetDefaultName(typeof(EmptyNode))).CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);
            element.SetDefaultSize();
            return element;
		}

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteEmptyNode);
        }

        public override Type GetElementType()
        {
            return typeof(EmptyNode);
        }

        #endregion
    }
}
