/*
 * Creates internal input events for behavior trees, building an InternalInputEvent model named by
 * the project's default for that type and returning its diagram element at default size.
 */
using System;
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.BehaviorTrees;

namespace ElleRen.DiagramTools.BehaviorTree
{
    public class InternalInputEventTool : Base.EntityTool<ConcreteInternalInputEvent>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
    	public InternalInputEventTool(CanvasProcessor canvas)
			:base(canvas)
		{
		}
        
        #region EntityTool Members

        public override ConcreteInternalInputEvent CreateNewEntity()
		{
            ConcreteInternalInputEvent element = new InternalInputEvent(Canvas.Project, Canvas.Project.GetDefaultName(typeof(InternalInputEvent))).CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);
            element.SetDefaultSize();
            return element;
		}

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteInternalInputEvent);
        }

        /// <summary>
        /// This is the model type, matching the typeof used for the default name;
        /// GetConcreteElementType above gives the type of the element actually returned.
        /// </summary>
        public override Type GetElementType()
        {
            return typeof(InternalInputEvent);
        }
        #endregion
    }
}
