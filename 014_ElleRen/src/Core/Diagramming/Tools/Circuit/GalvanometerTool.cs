/*
 * Creates galvanometer elements for the diagram canvas: CreateNewEntity builds a Galvanometer
 * model in the canvas's project, converts it to a ConcreteGalvanometer from an empty rectangle,
 * applies the default size and returns it in a CreationResult.
 */
using System;
using System.Drawing;
using ElleRen.Core.DiagramItems.Circuit;
using ElleRen.Core.Diagramming.Tools.Base;

namespace ElleRen.Core.Diagramming.Tools.Circuit;

public class GalvanometerTool : EntityTool<ConcreteGalvanometer>
{
    public GalvanometerTool(
        Canvas.CanvasProcessor canvas,
        ToolDefinition definition,
        ToolParameters parameters
    )
        : base(canvas, definition, parameters)
    { }

    public override CreationResult<ConcreteGalvanometer> CreateNewEntity()
    {
        // The model's name comes from the project, keyed by the Galvanometer type, the same type
        // GetElementType reports below.
        var element =
            new Galvanometer(
                this.Canvas.Project,
                this.Canvas.Project.GetDefaultName(typeof(Galvanometer), null)
            )
                .CreateTypedDiagramElement(RectangleF.Empty
            );
        element.SetDefaultSize();

        return new CreationResult<ConcreteGalvanometer>(element);
    }

    public override Type GetConcreteElementType()
    {
        return typeof(ConcreteGalvanometer);
    }

    public override Type GetElementType()
    {
        return typeof(Galvanometer);
    }
}
