/*
 * Creates photodiode elements: a PhotoDiode model in the canvas's project, given its default name,
 * is converted into a ConcretePhotoDiode from an empty rectangle, sized and returned in a
 * CreationResult.
 */
using System;
using System.Drawing;
using ElleRen.Core.DiagramItems.Circuit;
using ElleRen.Core.Diagramming.Tools.Base;

namespace ElleRen.Core.Diagramming.Tools.Circuit;

public class PhotoDiodeTool : EntityTool<ConcretePhotoDiode>
{
    /// <summary>
    /// All three constructor arguments are forwarded to EntityTool as they are; this tool holds no
    /// fields of its own.
    /// </summary>
    public PhotoDiodeTool(
        Canvas.CanvasProcessor canvas,
        ToolDefinition definition,
        ToolParameters parameters
    )
        : base(canvas, definition, parameters)
    { }

    public override CreationResult<ConcretePhotoDiode> CreateNewEntity()
    {
        var element =
            new PhotoDiode(
                    this.Canvas.Project,
                    this.Canvas.Project.GetDefaultName(typeof(PhotoDiode), null)
                )
                .CreateTypedDiagramElement(RectangleF.Empty
            );
        element.SetDefaultSize();

        return new CreationResult<ConcretePhotoDiode>(element);
    }

    public override Type GetConcreteElementType()
    {
        return typeof(ConcretePhotoDiode);
    }

    public override Type GetElementType()
    {
        return typeof(PhotoDiode);
    }
}
