/*
 * Canvas tool for Zener diodes. It creates a ZenerDiode in the canvas's project, returns its
 * diagram element at default size, and names the model and diagram types it works with.
 */
using System;
using System.Drawing;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Circuit;

namespace ElleRen.Core.Diagramming.Tools.Circuit;

public class ZenerDiodeTool :
	EntityTool<ConcreteZenerDiode>
{
	public ZenerDiodeTool( CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters ) :
		base( canvas, definition, parameters )
	{
	}

	public override CreationResult<ConcreteZenerDiode> CreateNewEntity()
	{
		// The project supplies the default ZenerDiode name. The diagram element is created with
		// empty bounds, then set to its default size before the result is built.
		var newCircuit = new ZenerDiode(this.Canvas.Project, this.Canvas.Project.GetDefaultName(typeof(ZenerDiode), null)).CreateTypedDiagramElement(RectangleF.Empty);
		newCircuit.SetDefaultSize();

		return new CreationResult<ConcreteZenerDiode>( newCircuit );
	}

	public override Type GetConcreteElementType()
	{
		return typeof(ConcreteZenerDiode);
	}

	public override Type GetElementType()
	{
		return typeof(ZenerDiode);
	}
}
