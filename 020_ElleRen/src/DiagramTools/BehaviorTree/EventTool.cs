/*
 * Creates behavior-tree events; each CreateNewEntity call makes a separate Event model, named by
 * the project's default name for Event, with its own diagram element.
 */
using System;
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.BehaviorTrees;

namespace ElleRen.DiagramTools.BehaviorTree
{
    public class EventTool : Base.EntityTool<ConcreteEvent>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
    	public EventTool(CanvasProcessor canvas)
			:base(canvas)
		{
		}
        
        #region EntityTool Members

        public override ConcreteEvent CreateNewEntity()
		{
            ConcreteEvent element = new Event(Canvas.Project, Canvas.Project.GetDefaultName(typeof(Event))).CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);
            element.SetDefaultSize();
            return element;
		}

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteEvent);
        }

        /// <summary>
        /// This is the model type, the one passed to GetDefaultName, while GetConcreteElementType
        /// gives the diagram-element type that wraps it.
        /// </summary>
        public override Type GetElementType()
        {
            return typeof(Event);
        }

        #endregion
    }
}
