/*
 * Creates structure-chart conditions on the canvas: CreateNewEntity builds a Condition model
 * element and its ConcreteCondition diagram element, and the two type methods report that same
 * pair.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.StructureChart;
using ElleRen.Core.Projecting;

using System;
using System.Drawing;
using System.Linq;

namespace ElleRen.Core.Diagramming.Tools.StructureChart
{

    public class ConditionTool : EntityTool<ConcreteCondition>
    {

        public ConditionTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteCondition> CreateNewEntity()
        {
            // FirstOrDefault yields null when no stereotype is set, and the default name is taken
            // before AddStereotypeTo runs. RectangleF.Empty starts the element with zero position
            // and size.
            var newElement = new Condition(Canvas.Project, Canvas.Project.GetDefaultName(typeof(Condition), stereotypes.FirstOrDefault())).CreateTypedDiagramElement(RectangleF.Empty);
            AddStereotypeTo(newElement);

            CreationResult<ConcreteCondition> result = new(newElement);
            return result;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteCondition);
        }

        public override Type GetElementType()
        {
            return typeof(Condition);
        }

    }
}
