/*
 * Creates external output events for behavior trees; GetElementType and GetConcreteElementType
 * report the model type and the diagram-element type that CreateNewEntity produces.
 */
using System;
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.BehaviorTrees;

namespace ElleRen.DiagramTools.BehaviorTree
{
    public class ExternalOutputEventTool : Base.EntityTool<ConcreteExternalOutputEvent>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
    	public ExternalOutputEventTool(CanvasProcessor canvas)
			:base(canvas)
		{
		}
        
        #region EntityTool Members

        public override ConcreteExternalOutputEvent CreateNewEntity()
		{
            // Every call creates a new model and element and asks the project for a default name
            // each time; SetDefaultSize replaces the empty starting bounds.
            ConcreteExternalOutputEvent element = new ExternalOutputEvent(Canvas.Project, Canvas.Project.GetDefaultName(typeof(ExternalOutputEvent))).CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);
            element.SetDefaultSize();
            return element;
		}

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteExternalOutputEvent);
        }

        public override Type GetElementType()
        {
            return typeof(ExternalOutputEvent);
        }

        #endregion
    }
}
