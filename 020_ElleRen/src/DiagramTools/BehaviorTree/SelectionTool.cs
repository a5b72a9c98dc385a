/*
 * Creates behavior-tree selection nodes as a new Selection model named by the project's default
 * for that type, wrapped in a diagram element at default size.
 */
using System;
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.BehaviorTrees;

namespace ElleRen.DiagramTools.BehaviorTree
{
    public class SelectionTool : Base.EntityTool<ConcreteSelection>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
    	public SelectionTool(CanvasProcessor canvas)
			:base(canvas)
		{
		}
        
        #region EntityTool Members

        public override ConcreteSelection CreateNewEntity()
		{
            // Selection here is the behavior-tree model type built from a project and a name, not
            // the canvas selection.
            ConcreteSelection element = new Selection(Canvas.Project, Canvas.Project.GetDefaultName(typeof(Selection))).CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);
            element.SetDefaultSize();
            return element;
		}

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteSelection);
        }

        public override Type GetElementType()
        {
            return typeof(Selection);
        }

        #endregion
    }
}
