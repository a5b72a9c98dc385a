/*
 * Places a decision node in an activity-style diagram. CreateNewEntity names a new
 * SysMLDecisionNode from the project default, creates its ConcreteSysMLDecisionNode at
 * RectangleF.Empty, and applies the default size. The getters return that pair of types.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.SysML2;
using System;
using System.Drawing;

namespace ElleRen.Core.Diagramming.Tools.SysML2
{
    /// <summary>
    /// Creates a Decision element.
    /// </summary>
    public class DecisionTool : EntityTool<ConcreteSysMLDecisionNode>
    {
        public DecisionTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteSysMLDecisionNode> CreateNewEntity()
        {
            // The null second argument to GetDefaultName is passed in the same way in every entity
            // tool shown here.
            ConcreteSysMLDecisionNode element = (new SysMLDecisionNode(Canvas.Project, Canvas.Project.GetDefaultName(typeof(SysMLDecisionNode), null)))
                .CreateTypedDiagramElement(RectangleF.Empty);
            element.SetDefaultSize();
            return new CreationResult<ConcreteSysMLDecisionNode>(element);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteSysMLDecisionNode);
        }

        /// <summary>
        /// Reports the model-side type, the same type CreateNewEntity instantiates.
        /// </summary>
        public override Type GetElementType()
        {
            return typeof(SysMLDecisionNode);
        }
    }
}
