/*
 * Creates LED elements: a new LED model with the project's default name is turned into a
 * ConcreteLED, given its default size and returned in a CreationResult.
 */
using System;
using System.Drawing;
using ElleRen.Core.DiagramItems.Circuit;
using ElleRen.Core.Diagramming.Tools.Base;

namespace ElleRen.Core.Diagramming.Tools.Circuit;

public class LEDTool : EntityTool<ConcreteLED>
{
    /// <summary>
    /// All three constructor arguments go unchanged to EntityTool; the tool keeps no state of its
    /// own.
    /// </summary>
    public LEDTool(
        Canvas.CanvasProcessor canvas,
        ToolDefinition definition,
        ToolParameters parameters
    )
        : base(canvas, definition, parameters)
    { }

    public override CreationResult<ConcreteLED> CreateNewEntity()
    {
        var element = new LED(this.Canvas.Project, this.Canvas.Project.GetDefaultName(typeof(LED), null)).CreateTypedDiagramElement(
            RectangleF.Empty
        );
        element.SetDefaultSize();

        return new CreationResult<ConcreteLED>(element);
    }

    public override Type GetConcreteElementType()
    {
        return typeof(ConcreteLED);
    }

    public override Type GetElementType()
    {
        return typeof(LED);
    }
}
