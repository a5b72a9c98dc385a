/*
 * Places heater elements on the canvas by turning a new Heater model, named by the project's
 * default for that type, into a ConcreteHeater, sizing it and returning it wrapped in a
 * CreationResult.
 */
using System;
using System.Drawing;
using ElleRen.Core.DiagramItems.Circuit;
using ElleRen.Core.Diagramming.Tools.Base;

namespace ElleRen.Core.Diagramming.Tools.Circuit;

public class HeaterTool : EntityTool<ConcreteHeater>
{
    public HeaterTool(
        Canvas.CanvasProcessor canvas,
        ToolDefinition definition,
        ToolParameters parameters
    )
        : base(canvas, definition, parameters)
    { }

    public override CreationResult<ConcreteHeater> CreateNewEntity()
    {
        var element =
            new Heater(
                    this.Canvas.Project,
                    this.Canvas.Project.GetDefaultName(typeof(Heater), null)
                )
                .CreateTypedDiagramElement(
                    RectangleF.Empty
                );
        element.SetDefaultSize();

        return new CreationResult<ConcreteHeater>(element);
    }

    /// <summary>
    /// The two type getters must stay in step with CreateNewEntity: ConcreteHeater is the generic
    /// argument and Heater is the model it builds.
    /// </summary>
    public override Type GetConcreteElementType()
    {
        return typeof(ConcreteHeater);
    }

    public override Type GetElementType()
    {
        return typeof(Heater);
    }
}
