/*
 * Makes lamp elements for the canvas from a Lamp model named by the project, converting it into a
 * ConcreteLamp and applying its default size.
 */
using System;
using System.Drawing;
using ElleRen.Core.DiagramItems.Circuit;
using ElleRen.Core.Diagramming.Tools.Base;

namespace ElleRen.Core.Diagramming.Tools.Circuit;

public class LampTool : EntityTool<ConcreteLamp>
{
    public LampTool(
        Canvas.CanvasProcessor canvas,
        ToolDefinition definition,
        ToolParameters parameters
    )
        : base(canvas, definition, parameters)
    { }

    public override CreationResult<ConcreteLamp> CreateNewEntity()
    {
        // The Lamp type given to GetDefaultName is the same model type that GetElementType reports
        // further down.
        var element = new Lamp(this.Canvas.Project, this.Canvas.Project.GetDefaultName(typeof(Lamp), null))
            .CreateTypedDiagramElement(RectangleF.Empty);
        element.SetDefaultSize();

        return new CreationResult<ConcreteLamp>(element);
    }

    public override Type GetConcreteElementType()
    {
        return typeof(ConcreteLamp);
    }

    public override Type GetElementType()
    {
        return typeof(Lamp);
    }
}
