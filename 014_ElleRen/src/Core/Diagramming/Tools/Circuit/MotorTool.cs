/*
 * Creates motor elements from a Motor model named by the project, converting it into a
 * ConcreteMotor, setting its default size and returning it in a CreationResult.
 */
using System;
using System.Drawing;
using ElleRen.Core.DiagramItems.Circuit;
using ElleRen.Core.Diagramming.Tools.Base;

namespace ElleRen.Core.Diagramming.Tools.Circuit;

public class MotorTool : EntityTool<ConcreteMotor>
{
    public MotorTool(
        Canvas.CanvasProcessor canvas,
        ToolDefinition definition,
        ToolParameters parameters
    )
        : base(canvas, definition, parameters)
    { }

    public override CreationResult<ConcreteMotor> CreateNewEntity()
    {
        // Creation starts from RectangleF.Empty, zero position and size, and SetDefaultSize
        // follows on the result.
        var element =
            new Motor(this.Canvas.Project, this.Canvas.Project.GetDefaultName(typeof(Motor), null))
                .CreateTypedDiagramElement(RectangleF.Empty
            );
        element.SetDefaultSize();

        return new CreationResult<ConcreteMotor>(element);
    }

    public override Type GetConcreteElementType()
    {
        return typeof(ConcreteMotor);
    }

    public override Type GetElementType()
    {
        return typeof(Motor);
    }
}
