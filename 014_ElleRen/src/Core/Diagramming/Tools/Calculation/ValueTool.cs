/*
 * Canvas tool that creates value nodes for calculation diagrams. CreateNewEntity names a new
 * CdValue with the project's default name for that type, builds its typed diagram element from an
 * empty rectangle and applies the default size. Nothing is read from the parameters, so every new
 * value starts in the same state apart from its name.
 */
using System;
using System.Drawing;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.DiagramItems.CalculationDiagram;
using ElleRen.Core.Diagramming.Drawing;
using ElleRen.Core.Diagramming.Tools.Base;

namespace ElleRen.Core.Diagramming.Tools.Calculation
{
    public class ValueTool : EntityTool<ConcreteCdValue>
    {
        public ValueTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) :
            base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteCdValue> CreateNewEntity()
        {
            CdValue newElement = new CdValue(Canvas.Project,
                                    Canvas.Project.GetDefaultName(typeof(CdValue)));
            // The empty rectangle carries no size; the element's dimensions come from
            // SetDefaultSize below.
            ConcreteCdValue concreteElement = (ConcreteCdValue)newElement.CreateTypedDiagramElement(RectangleF.Empty);

            concreteElement.SetDefaultSize();

            return new CreationResult<ConcreteCdValue>(concreteElement);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteCdValue);
        }

        public override Type GetElementType()
        {
            return typeof(CdValue);
        }
    }
}
