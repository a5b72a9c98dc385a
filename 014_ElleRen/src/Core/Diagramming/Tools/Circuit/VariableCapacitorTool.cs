/*
 * Canvas tool for variable capacitors. It creates a VariableCapacitor model element in the
 * canvas's project, returns its diagram element at default size, and names the model and diagram
 * types it works with.
 */
using System;
using System.Drawing;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Circuit;

namespace ElleRen.Core.Diagramming.Tools.Circuit;

public class VariableCapacitorTool :
	EntityTool<ConcreteVariableCapacitor>
{
	public VariableCapacitorTool( CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters ) :
		base( canvas, definition, parameters )
	{
	}

	public override CreationResult<ConcreteVariableCapacitor> CreateNewEntity()
	{
		// The project chooses the default name for the VariableCapacitor type; the diagram element
		// is created with empty bounds and then given its default size before it goes into the
		// result.
		var newCircuit = new VariableCapacitor(this.Canvas.Project, this.Canvas.Project.GetDefaultName(typeof(VariableCapacitor), null)).CreateTypedDiagramElement(RectangleF.Empty);
		newCircuit.SetDefaultSize();

		return new CreationResult<ConcreteVariableCapacitor>( newCircuit );
	}

	public override Type GetConcreteElementType()
	{
		return typeof(ConcreteVariableCapacitor);
	}

	public override Type GetElementType()
	{
		return typeof(VariableCapacitor);
	}
}
