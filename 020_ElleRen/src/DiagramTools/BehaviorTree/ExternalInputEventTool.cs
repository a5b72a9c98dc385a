/*
 * Creates external input events for behavior trees: a new ExternalInputEvent model, named by the
 * project's default for that type, is wrapped in a diagram element and given its default size.
 */
using System;
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.BehaviorTrees;

namespace ElleRen.DiagramTools.BehaviorTree
{
    public class ExternalInputEventTool : Base.EntityTool<ConcreteExternalInputEvent>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
    	public ExternalInputEventTool(CanvasProcessor canvas)
			:base(canvas)
		{
		}

        #region EntityTool Members

        public override ConcreteExternalInputEvent CreateNewEntity()
		{
            // Bounds start empty, so the default size set below is the only size the element has
            // when it is returned.
            ConcreteExternalInputEvent element = new ExternalInputEvent(Canvas.Project, Canvas.Project.GetDefaultName(typeof(ExternalInputEvent))).CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);
            element.SetDefaultSize();
            return element;
		}

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteExternalInputEvent);
        }

        public override Type GetElementType()
        {
            return typeof(ExternalInputEvent);
        }

        #endregion
    }
}
