/*
 * Canvas tool for XNOR gates. It creates an XnorGate in the canvas's project, returns its sized
 * diagram element, and names the model and diagram types it uses.
 */
using System;
using System.Drawing;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Circuit;

namespace ElleRen.Core.Diagramming.Tools.Circuit;

public class XnorGateTool :
	EntityTool<ConcreteXnorGate>
{
	public XnorGateTool( CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters ) :
		base( canvas, definition, parameters )
	{
	}

	public override CreationResult<ConcreteXnorGate> CreateNewEntity()
	{
		// The untyped CreateDiagramElement is used here, so the explicit cast throws
		// InvalidCastException if the element it returns is not a ConcreteXnorGate.
		var newCircuit = (ConcreteXnorGate)new XnorGate(this.Canvas.Project, this.Canvas.Project.GetDefaultName(typeof(XnorGate), null)).CreateDiagramElement(RectangleF.Empty);
		newCircuit.SetDefaultSize();

		return new CreationResult<ConcreteXnorGate>( newCircuit );
	}

	public override Type GetConcreteElementType()
	{
		return typeof(ConcreteXnorGate);
	}

	public override Type GetElementType()
	{
		return typeof(XnorGate);
	}
}
