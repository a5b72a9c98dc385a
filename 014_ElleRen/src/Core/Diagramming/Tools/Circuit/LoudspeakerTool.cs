/*
 * Supplies loudspeaker elements to the canvas: a Loudspeaker model gets a project default name, is
 * turned into a ConcreteLoudspeaker, receives its default size and is wrapped in a CreationResult.
 */
using System;
using System.Drawing;
using ElleRen.Core.DiagramItems.Circuit;
using ElleRen.Core.Diagramming.Tools.Base;

namespace ElleRen.Core.Diagramming.Tools.Circuit;

public class LoudspeakerTool : EntityTool<ConcreteLoudspeaker>
{
    public LoudspeakerTool(
        Canvas.CanvasProcessor canvas,
        ToolDefinition definition,
        ToolParameters parameters
    )
        : base(canvas, definition, parameters)
    { }

    public override CreationResult<ConcreteLoudspeaker> CreateNewEntity()
    {
        var element =
            new Loudspeaker(
                    this.Canvas.Project,
                    this.Canvas.Project.GetDefaultName(typeof(Loudspeaker), null)
                )
                .CreateTypedDiagramElement(
                    RectangleF.Empty
                );
        // Sizing is done on the element returned by CreateTypedDiagramElement, after it has been
        // built from the empty rectangle.
        element.SetDefaultSize();

        return new CreationResult<ConcreteLoudspeaker>(element);
    }

    public override Type GetConcreteElementType()
    {
        return typeof(ConcreteLoudspeaker);
    }

    public override Type GetElementType()
    {
        return typeof(Loudspeaker);
    }
}
