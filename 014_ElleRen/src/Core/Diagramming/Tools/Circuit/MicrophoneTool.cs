/*
 * Adds microphones to the diagram: CreateNewEntity turns a new Microphone model, named by the
 * project, into a ConcreteMicrophone of default size, and the pen-down override hands events on to
 * EntityTool.
 */
using System;
using System.Drawing;
using ElleRen.Core.DiagramItems.Circuit;
using ElleRen.Core.Diagramming.Tools.Base;

namespace ElleRen.Core.Diagramming.Tools.Circuit;

public class MicrophoneTool : EntityTool<ConcreteMicrophone>
{
    public MicrophoneTool(
        Canvas.CanvasProcessor canvas,
        ToolDefinition definition,
        ToolParameters parameters
    )
        : base(canvas, definition, parameters)
    { }

    /// <summary>
    /// Calls EntityTool's PenDown with the same event and does nothing else, so the base tool's pen
    /// handling applies unchanged.
    /// </summary>
    public override void PenDown(Canvas.PenEventArgs e)
    {
        base.PenDown(e);
    }

    public override CreationResult<ConcreteMicrophone> CreateNewEntity()
    {
        var element =
            new Microphone(
                    this.Canvas.Project,
                    this.Canvas.Project.GetDefaultName(typeof(Microphone), null)
                )
                .CreateTypedDiagramElement(
                    RectangleF.Empty
                );
        element.SetDefaultSize();

        return new CreationResult<ConcreteMicrophone>(element);
    }

    public override Type GetConcreteElementType()
    {
        return typeof(ConcreteMicrophone);
    }

    public override Type GetElementType()
    {
        return typeof(Microphone);
    }
}
