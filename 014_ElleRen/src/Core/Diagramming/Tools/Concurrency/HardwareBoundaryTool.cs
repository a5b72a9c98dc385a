/*
 * Palette tool that creates a concurrency hardware boundary element on the canvas. CreateNewEntity
 * builds the model element under the project's default name for that type, wraps it in a diagram
 * element with an empty rectangle, applies the tool's stereotype and returns it; the two getters
 * report the concrete diagram type and the model type.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Concurrency;

namespace ElleRen.Core.Diagramming.Tools.Concurrency;

public class HardwareBoundaryTool : EntityTool<ConcreteConcurrencyHardwareBoundary>
{
	public HardwareBoundaryTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
	{
	}

	public override CreationResult<ConcreteConcurrencyHardwareBoundary> CreateNewEntity()
	{
		var newElement = new ConcurrencyHardwareBoundary(this.Canvas.Project, this.Canvas.Project.GetDefaultName(typeof(ConcurrencyHardwareBoundary), null)).CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);

		// The stereotype is applied before the result is wrapped, so the returned element already
		// carries it.
		AddStereotypeTo(newElement);

		return new CreationResult<ConcreteConcurrencyHardwareBoundary>(newElement);
	}

	public override System.Type GetConcreteElementType() => typeof(ConcreteConcurrencyHardwareBoundary);

	public override System.Type GetElementType() => typeof(ConcurrencyHardwareBoundary);
}
