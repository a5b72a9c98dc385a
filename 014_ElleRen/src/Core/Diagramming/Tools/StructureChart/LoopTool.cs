/*
 * Creates structure-chart loops: CreateNewEntity builds a Loop model element with a project
 * default name, makes its ConcreteLoop diagram element, applies stereotypes and returns it in a
 * CreationResult.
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

    public class LoopTool : EntityTool<ConcreteLoop>
    {
        
        public LoopTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteLoop> CreateNewEntity()
        {
            // Null is passed as the stereotype when none is set.
            ConcreteLoop newElement = new Loop(Canvas.Project, Canvas.Project.GetDefaultName(typeof(Loop), stereotypes.FirstOrDefault()))
                .CreateTypedDiagramElement(RectangleF.Empty);
            AddStereotypeTo(newElement);

            CreationResult<ConcreteLoop> result = new(newElement);
            return result;
        }

        /// <summary>
        /// These two methods report the same ConcreteLoop and Loop pair that CreateNewEntity
        /// builds.
        /// </summary>
        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteLoop);
        }

        public override Type GetElementType()
        {
            return typeof(Loop);
        }
    }
}
