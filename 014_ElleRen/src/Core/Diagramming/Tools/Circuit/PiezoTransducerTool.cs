/*
 * Adds piezo transducer elements: CreateNewEntity builds a PiezoTransducer model named by the
 * project, converts it into a ConcretePiezoTransducer, sets its default size and wraps it in a
 * CreationResult.
 */
using System;
using System.Drawing;
using ElleRen.Core.DiagramItems.Circuit;
using ElleRen.Core.Diagramming.Tools.Base;

namespace ElleRen.Core.Diagramming.Tools.Circuit;

public class PiezoTransducerTool : EntityTool<ConcretePiezoTransducer>
{
    public PiezoTransducerTool(
        Canvas.CanvasProcessor canvas,
        ToolDefinition definition,
        ToolParameters parameters
    )
        : base(canvas, definition, parameters)
    { }

    public override CreationResult<ConcretePiezoTransducer> CreateNewEntity()
    {
        // RectangleF.Empty supplies zero position and size; SetDefaultSize is then called on the
        // element this returns.
        var element =
            new PiezoTransducer(
                this.Canvas.Project,
                this.Canvas.Project.GetDefaultName(typeof(PiezoTransducer), null)
            )
                .CreateTypedDiagramElement(RectangleF.Empty
            );
        element.SetDefaultSize();

        return new CreationResult<ConcretePiezoTransducer>(element);
    }

    public override Type GetConcreteElementType()
    {
        return typeof(ConcretePiezoTransducer);
    }

    public override Type GetElementType()
    {
        return typeof(PiezoTransducer);
    }
}
