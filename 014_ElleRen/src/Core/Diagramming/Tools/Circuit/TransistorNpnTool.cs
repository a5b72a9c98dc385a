/*
 * Canvas tool for NPN transistors. It creates a TransistorNpn model element in the canvas's
 * project, hands back that element's diagram element, and names the model and diagram types it
 * works with.
 */
using System;
using System.Drawing;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Circuit;

namespace ElleRen.Core.Diagramming.Tools.Circuit;

public class TransistorNpnTool :
	EntityTool<ConcreteTransistorNpn>
{
	public TransistorNpnTool( CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters ) :
		base( canvas, definition, parameters )
	{
	}

	public override CreationResult<ConcreteTransistorNpn> CreateNewEntity()
	{
		// The model element takes the project's default name for its type. Its diagram element
		// starts with empty bounds, so it is given its default size before being wrapped in the
		// result.
		ConcreteTransistorNpn newCircuit = new TransistorNpn(this.Canvas.Project, this.Canvas.Project.GetDefaultName(typeof(TransistorNpn), null)).CreateTypedDiagramElement(RectangleF.Empty);
		newCircuit.SetDefaultSize();

		return new CreationResult<ConcreteTransistorNpn>( newCircuit );
	}

	public override Type GetConcreteElementType()
	{
		return typeof(ConcreteTransistorNpn);
	}

	public override Type GetElementType()
	{
		return typeof(TransistorNpn);
	}
}
