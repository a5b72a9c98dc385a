/*
 * Adds inductors to the diagram: CreateNewEntity makes an Inductor model in the canvas's project
 * and converts it into a ConcreteInductor of default size, while pen input goes through to
 * EntityTool.
 */
using System;
using System.Drawing;
using ElleRen.Core.DiagramItems.Circuit;
using ElleRen.Core.Diagramming.Tools.Base;

namespace ElleRen.Core.Diagramming.Tools.Circuit;

public class InductorTool : EntityTool<ConcreteInductor>
{
    public InductorTool(
        Canvas.CanvasProcessor canvas,
        ToolDefinition definition,
        ToolParameters parameters
    )
        : base(canvas, definition, parameters)
    { }

    /// <summary>
    /// Passes the pen-down event straight to EntityTool with nothing added, so pressing the pen
    /// behaves as for any entity tool.
    /// </summary>
    public override void PenDown(Canvas.PenEventArgs e)
    {
        base.PenDown(e);
    }

    public override CreationResult<ConcreteInductor> CreateNewEntity()
    {
        var element =
            new Inductor(
                    this.Canvas.Project,
                    this.Canvas.Project.GetDefaultName(typeof(Inductor), null)
                )
                .CreateTypedDiagramElement(RectangleF.Empty
            );
        element.SetDefaultSize();

        return new CreationResult<ConcreteInductor>(element);
    }

    public override Type GetConcreteElementType()
    {
        return typeof(ConcreteInductor);
    }

    public override Type GetElementType()
    {
        return typeof(Inductor);
    }
}
