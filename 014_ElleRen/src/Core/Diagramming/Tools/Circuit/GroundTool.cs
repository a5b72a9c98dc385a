/*
 * Supplies ground symbols to the canvas: the tool asks the project for a default name, builds a
 * Ground model, derives a ConcreteGround element from it and sets its default size before handing
 * it back.
 */
using System;
using System.Drawing;
using ElleRen.Core.DiagramItems.Circuit;
using ElleRen.Core.Diagramming.Tools.Base;

namespace ElleRen.Core.Diagramming.Tools.Circuit;

public class GroundTool : EntityTool<ConcreteGround>
{
    public GroundTool(
        Canvas.CanvasProcessor canvas,
        ToolDefinition definition,
        ToolParameters parameters
    )
        : base(canvas, definition, parameters)
    { }

    public override CreationResult<ConcreteGround> CreateNewEntity()
    {
        // The element is built from RectangleF.Empty, with zero position and size, and
        // SetDefaultSize is then applied to it.
        var element = new Ground(
                this.Canvas.Project,
                this.Canvas.Project.GetDefaultName(typeof(Ground), null)
            )
            .CreateTypedDiagramElement(RectangleF.Empty);
        element.SetDefaultSize();

        return new CreationResult<ConcreteGround>(element);
    }

    public override Type GetConcreteElementType()
    {
        return typeof(ConcreteGround);
    }

    public override Type GetElementType()
    {
        return typeof(Ground);
    }
}
