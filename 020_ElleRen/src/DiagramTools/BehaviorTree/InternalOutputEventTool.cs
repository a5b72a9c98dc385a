/*
 * Creates internal output events for behavior trees: each CreateNewEntity call produces a new
 * InternalOutputEvent model and diagram element, so no element is shared between calls.
 */
using System;
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.BehaviorTrees;

namespace ElleRen.DiagramTools.BehaviorTree
{
    public class InternalOutputEventTool : Base.EntityTool<ConcreteInternalOutputEvent>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
    	public InternalOutputEventTool(CanvasProcessor canvas)
			:base(canvas)
		{
		}

        #region EntityTool Members
        
        public override ConcreteInternalOutputEvent CreateNewEntity()
		{
            // The name comes from the project's default for InternalOutputEvent, and
            // SetDefaultSize replaces the empty bounds the element is created with.
            ConcreteInternalOutputEvent element = new InternalOutputEvent(Canvas.Project, Canvas.Project.GetDefaultName(typeof(InternalOutputEvent))).CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);
            element.SetDefaultSize();
            return element;
		}

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteInternalOutputEvent);
        }

        public override Type GetElementType()
        {
            return typeof(InternalOutputEvent);
        }

        #endregion
    }
}
