/*
 * Adds ohmmeter elements to the canvas: CreateNewEntity builds an Ohmmeter model in the canvas's
 * project, converts it into a ConcreteOhmmeter from an empty rectangle and sets its default size.
 */
using System;
using System.Drawing;
using ElleRen.Core.DiagramItems.Circuit;
using ElleRen.Core.Diagramming.Tools.Base;

namespace ElleRen.Core.Diagramming.Tools.Circuit;

public class OhmmeterTool : EntityTool<ConcreteOhmmeter>
{
    public OhmmeterTool(
        Canvas.CanvasProcessor canvas,
        ToolDefinition definition,
        ToolParameters parameters
    )
        : base(canvas, definition, parameters)
    { }

    public override CreationResult<ConcreteOhmmeter> CreateNewEntity()
    {
        // The name is requested for the Ohmmeter type, the same type GetElementType returns below.
        var element =
            new Ohmmeter(
                this.Canvas.Project,
                this.Canvas.Project.GetDefaultName(typeof(Ohmmeter), null)
            )
                .CreateTypedDiagramElement(RectangleF.Empty
            );
        element.SetDefaultSize();

        return new CreationResult<ConcreteOhmmeter>(element);
    }

    public override Type GetConcreteElementType()
    {
        return typeof(ConcreteOhmmeter);
    }

    public override Type GetElementType()
    {
        return typeof(Ohmmeter);
    }
}
