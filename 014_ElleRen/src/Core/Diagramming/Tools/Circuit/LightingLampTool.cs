/*
 * Creates lighting lamp elements: CreateNewEntity builds a LightingLamp model in the canvas's
 * project under its default name, converts it into a ConcreteLightingLamp from an empty rectangle,
 * sets its default size and returns it.
 */
using System;
using System.Drawing;
using ElleRen.Core.DiagramItems.Circuit;
using ElleRen.Core.Diagramming.Tools.Base;

namespace ElleRen.Core.Diagramming.Tools.Circuit;

public class LightingLampTool : EntityTool<ConcreteLightingLamp>
{
    public LightingLampTool(
        Canvas.CanvasProcessor canvas,
        ToolDefinition definition,
        ToolParameters parameters
    )
        : base(canvas, definition, parameters)
    { }

    public override CreationResult<ConcreteLightingLamp> CreateNewEntity()
    {
        var element =
            new LightingLamp(
                    this.Canvas.Project,
                    this.Canvas.Project.GetDefaultName(typeof(LightingLamp), null)
                )
                .CreateTypedDiagramElement(
                    RectangleF.Empty
                );
        element.SetDefaultSize();

        return new CreationResult<ConcreteLightingLamp>(
            element
        );
    }

    /// <summary>
    /// GetConcreteElementType and GetElementType name the element and model types this tool
    /// produces; they must match the types used in CreateNewEntity.
    /// </summary>
    public override Type GetConcreteElementType()
    {
        return typeof(ConcreteLightingLamp);
    }

    public override Type GetElementType()
    {
        return typeof(LightingLamp);
    }
}
