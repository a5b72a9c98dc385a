/*
 * Places controlled DC voltage sources: a ControlledDCVoltageSource model is built in the canvas's
 * project and its ConcreteControlledDCVoltageSource element is returned, with the two getters
 * naming those types.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Circuit;
using System;
using System.Drawing;
namespace ElleRen.Core.Diagramming.Tools.Circuit
{
    public class ControlledDCVoltageSourceTool : EntityTool<ConcreteControlledDCVoltageSource>
    {
        public ControlledDCVoltageSourceTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteControlledDCVoltageSource> CreateNewEntity()
        {
            // The model is named from the project's default for ControlledDCVoltageSource. Its
            // element is created from RectangleF.Empty, sized through SetDefaultSize, and then
            // wrapped in a CreationResult for the caller.
            ConcreteControlledDCVoltageSource ccontrolledDcvoltageSource = new ControlledDCVoltageSource(Canvas.Project, Canvas.Project.GetDefaultName(typeof(ControlledDCVoltageSource), null)).CreateTypedDiagramElement(RectangleF.Empty);
            ccontrolledDcvoltageSource.SetDefaultSize();
            return new CreationResult<ConcreteControlledDCVoltageSource>(ccontrolledDcvoltageSource);
        }

        public override Type GetConcreteElementType()
        {
            return typeof (ConcreteControlledDCVoltageSource);
        }

        public override Type GetElementType()
        {
            return typeof (ControlledDCVoltageSource);
        }
    }
}
