/*
 * Places NAND gate elements: a NandGate model in the canvas's project, given its default name,
 * becomes a ConcreteNandGate of default size, while pen-down events are passed on to EntityTool
 * untouched.
 */
using System;
using System.Drawing;
using ElleRen.Core.DiagramItems.Circuit;
using ElleRen.Core.Diagramming.Tools.Base;

namespace ElleRen.Core.Diagramming.Tools.Circuit;

public class NandGateTool : EntityTool<ConcreteNandGate>
{
    public NandGateTool(
        Canvas.CanvasProcessor canvas,
        ToolDefinition definition,
        ToolParameters parameters
    )
        : base(canvas, definition, parameters)
    { }

    /// <summary>
    /// The override adds nothing to the base pen-down handling; the event object is passed through
    /// as received.
    /// </summary>
    public override void PenDown(Canvas.PenEventArgs e)
    {
        base.PenDown(e);
    }

    public override CreationResult<ConcreteNandGate> CreateNewEntity()
    {
        var element =
            new NandGate(
                this.Canvas.Project,
                this.Canvas.Project.GetDefaultName(typeof(NandGate), null)
            )
                .CreateTypedDiagramElement(RectangleF.Empty
            );
        element.SetDefaultSize();

        return new CreationResult<ConcreteNandGate>(element);
    }

    public override Type GetConcreteElementType()
    {
        return typeof(ConcreteNandGate);
    }

    public override Type GetElementType()
    {
        return typeof(NandGate);
    }
}
