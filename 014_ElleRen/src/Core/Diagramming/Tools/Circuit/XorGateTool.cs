/*
 * Canvas tool for XOR gates. It makes an XorGate model element in the canvas's project, returns
 * its diagram element, and reports the model and diagram types it handles.
 */
using System;
using System.Drawing;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Circuit;

namespace ElleRen.Core.Diagramming.Tools.Circuit;

public class XorGateTool :
	EntityTool<ConcreteXorGate>
{
	public XorGateTool( CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters ) :
		base( canvas, definition, parameters )
	{
	}

	public override CreationResult<ConcreteXorGate> CreateNewEntity()
	{
		// The gate gets the project's default name for XorGate. Its diagram element starts with
		// empty bounds and receives its default size before being returned.
		var newCircuit = new XorGate(this.Canvas.Project, this.Canvas.Project.GetDefaultName(typeof(XorGate), null)).CreateTypedDiagramElement(RectangleF.Empty);
		newCircuit.SetDefaultSize();

		return new CreationResult<ConcreteXorGate>( newCircuit );
	}

	public override Type GetConcreteElementType()
	{
		return typeof(ConcreteXorGate);
	}

	public override Type GetElementType()
	{
		return typeof(XorGate);
	}
}
