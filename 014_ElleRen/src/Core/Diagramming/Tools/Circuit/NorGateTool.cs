/*
 * Creates NOR gate elements by building a NorGate model with the project's default name,
 * converting it into a ConcreteNorGate and applying its default size.
 */
using System;
using System.Drawing;
using ElleRen.Core.DiagramItems.Circuit;
using ElleRen.Core.Diagramming.Tools.Base;

namespace ElleRen.Core.Diagramming.Tools.Circuit;

public class NorGateTool : EntityTool<ConcreteNorGate>
{
    public NorGateTool(
        Canvas.CanvasProcessor canvas,
        ToolDefinition definition,
        ToolParameters parameters
    )
        : base(canvas, definition, parameters)
    { }

    public override CreationResult<ConcreteNorGate> CreateNewEntity()
    {
        var element =
            new NorGate(this.Canvas.Project, this.Canvas.Project.GetDefaultName(typeof(NorGate), null))
                .CreateTypedDiagramElement(RectangleF.Empty);
        element.SetDefaultSize();

        return new CreationResult<ConcreteNorGate>(element);
    }

    /// <summary>
    /// These getters report ConcreteNorGate and NorGate, the same pair that CreateNewEntity builds
    /// and the generic argument names.
    /// </summary>
    public override Type GetConcreteElementType()
    {
        return typeof(ConcreteNorGate);
    }

    public override Type GetElementType()
    {
        return typeof(NorGate);
    }
}
