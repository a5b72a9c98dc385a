/*
 * Canvas tool for PNP transistors. It builds a TransistorPnp in the canvas's project, returns its
 * sized diagram element, and reports the model and diagram types it deals with.
 */
using System;
using System.Drawing;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Circuit;

namespace ElleRen.Core.Diagramming.Tools.Circuit;

public class TransistorPnpTool :
	EntityTool<ConcreteTransistorPnp>
{
	public TransistorPnpTool( CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters ) :
		base( canvas, definition, parameters )
	{
	}

	public override CreationResult<ConcreteTransistorPnp> CreateNewEntity()
	{
		// The default name comes from the project for the TransistorPnp type; the diagram element
		// is created with empty bounds, then resized to its default size.
		var newCircuit = new TransistorPnp(this.Canvas.Project, this.Canvas.Project.GetDefaultName(typeof(TransistorPnp), null)).CreateTypedDiagramElement(RectangleF.Empty);
		newCircuit.SetDefaultSize();

		return new CreationResult<ConcreteTransistorPnp>( newCircuit );
	}

	public override Type GetConcreteElementType()
	{
		return typeof(ConcreteTransistorPnp);
	}

	public override Type GetElementType()
	{
		return typeof(TransistorPnp);
	}
}
