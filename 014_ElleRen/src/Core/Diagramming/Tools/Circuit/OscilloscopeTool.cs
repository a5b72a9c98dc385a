/*
 * Places oscilloscope elements on the canvas: CreateNewEntity makes an Oscilloscope model under
 * the project's default name, turns it into a ConcreteOscilloscope, applies its default size and
 * returns it.
 */
using System;
using System.Drawing;
using ElleRen.Core.DiagramItems.Circuit;
using ElleRen.Core.Diagramming.Tools.Base;

namespace ElleRen.Core.Diagramming.Tools.Circuit;

public class OscilloscopeTool : EntityTool<ConcreteOscilloscope>
{
    public OscilloscopeTool(
        Canvas.CanvasProcessor canvas,
        ToolDefinition definition,
        ToolParameters parameters
    )
        : base(canvas, definition, parameters)
    { }

    public override CreationResult<ConcreteOscilloscope> CreateNewEntity()
    {
        var element =
            new Oscilloscope(
                this.Canvas.Project,
                this.Canvas.Project.GetDefaultName(typeof(Oscilloscope), null)
            )
                .CreateTypedDiagramElement(RectangleF.Empty
            );
        element.SetDefaultSize();

        return new CreationResult<ConcreteOscilloscope>(element);
    }

    /// <summary>
    /// The element and model types reported here must match the generic argument and the
    /// Oscilloscope class built in CreateNewEntity.
    /// </summary>
    public override Type GetConcreteElementType()
    {
        return typeof(ConcreteOscilloscope);
    }

    public override Type GetElementType()
    {
        return typeof(Oscilloscope);
    }
}
