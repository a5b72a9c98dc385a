/*
 * Canvas tool for voltmeters. It builds a Voltmeter in the canvas's project, returns its diagram
 * element, and reports the model and diagram types it handles.
 */
using System;
using System.Drawing;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Circuit;

namespace ElleRen.Core.Diagramming.Tools.Circuit;

public class VoltmeterTool :
	EntityTool<ConcreteVoltmeter>
{
	public VoltmeterTool( CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters ) :
		base( canvas, definition, parameters )
	{
	}

	public override CreationResult<ConcreteVoltmeter> CreateNewEntity()
	{
		// The Voltmeter takes the project's default name. Its diagram element starts with empty
		// bounds and is set to its default size before being returned.
		var newCircuit = new Voltmeter(this.Canvas.Project, this.Canvas.Project.GetDefaultName(typeof(Voltmeter), null)).CreateTypedDiagramElement(RectangleF.Empty);
		newCircuit.SetDefaultSize();

		return new CreationResult<ConcreteVoltmeter>( newCircuit );
	}

	public override Type GetConcreteElementType()
	{
		return typeof(ConcreteVoltmeter);
	}

	public override Type GetElementType()
	{
		return typeof(Voltmeter);
	}
}
