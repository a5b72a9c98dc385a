/*
 * Creates structure-chart control modules: CreateNewEntity builds a ControlModule model element,
 * turns it into a ConcreteControlModule diagram element, applies the tool's stereotypes and
 * returns it in a CreationResult, and the type methods report that model and diagram pair.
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
    public class ControlModuleTool : EntityTool<ConcreteControlModule>
    {

        public ControlModuleTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteControlModule> CreateNewEntity()
        {
            // The default name depends on the type and on the first stereotype, or on null when
            // there is none. The element starts with an empty rectangle.
            ConcreteControlModule newElement = new ControlModule(Canvas.Project, Canvas.Project.GetDefaultName(typeof(ControlModule), stereotypes.FirstOrDefault()))
                .CreateTypedDiagramElement(RectangleF.Empty);
            
            AddStereotypeTo(newElement);

            CreationResult<ConcreteControlModule> result = new(newElement);
            return result;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteControlModule);
        }

        public override Type GetElementType()
        {
            return typeof(ControlModule);
        }

    }
}
