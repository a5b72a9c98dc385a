/*
 * Canvas tool for trimmer capacitors. It makes a TrimmerCapacitor model element in the canvas's
 * project, returns its diagram element at default size, and names the model and diagram types it
 * handles.
 */
using System;
using System.Drawing;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Circuit;

namespace ElleRen.Core.Diagramming.Tools.Circuit;

public class TrimmerCapacitorTool :
	EntityTool<ConcreteTrimmerCapacitor>
{
	public TrimmerCapacitorTool( CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters ) :
		base( canvas, definition, parameters )
	{
	}

	public override CreationResult<ConcreteTrimmerCapacitor> CreateNewEntity()
	{
		// The project supplies the default name for the TrimmerCapacitor type. The diagram element
		// starts with empty bounds and gets its default size before it is returned.
		var newCircuit = new TrimmerCapacitor(this.Canvas.Project, this.Canvas.Project.GetDefaultName(typeof(TrimmerCapacitor), null)).CreateTypedDiagramElement(RectangleF.Empty);
		newCircuit.SetDefaultSize();

		return new CreationResult<ConcreteTrimmerCapacitor>( newCircuit );
	}

	public override Type GetConcreteElementType()
	{
		return typeof(ConcreteTrimmerCapacitor);
	}

	public override Type GetElementType()
	{
		return typeof(TrimmerCapacitor);
	}
}
