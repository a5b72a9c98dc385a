/*
 * Places AC voltage sources on a canvas. CreateNewEntity builds an ACVoltageSource model in the
 * canvas's project and returns its typed diagram element. The two type getters report the model
 * type and the diagram type that this tool handles.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Circuit;
using System;
using System.Drawing;
namespace ElleRen.Core.Diagramming.Tools.Circuit
{
    public class ACVoltageSourceTool : EntityTool<ConcreteACVoltageSource>
    {
        public ACVoltageSourceTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteACVoltageSource> CreateNewEntity()
        {
            // The new model is named by asking the project for the default name for
            // ACVoltageSource. Its diagram element is created with RectangleF.Empty bounds, so
            // SetDefaultSize runs before the element is wrapped in the result.
            ConcreteACVoltageSource cacvoltageSource = new ACVoltageSource(Canvas.Project, Canvas.Project.GetDefaultName(typeof(ACVoltageSource), null)).CreateTypedDiagramElement(RectangleF.Empty);
            cacvoltageSource.SetDefaultSize();
            return new CreationResult<ConcreteACVoltageSource>(cacvoltageSource);
        }

        public override Type GetConcreteElementType()
        {
            return typeof (ConcreteACVoltageSource);
        }

        public override Type GetElementType()
        {
            return typeof (ACVoltageSource);
        }
    }
}
