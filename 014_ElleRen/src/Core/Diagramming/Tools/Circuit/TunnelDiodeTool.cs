/*
 * Canvas tool for tunnel diodes. It creates a TunnelDiode in the canvas's project, returns its
 * diagram element, and reports the model and diagram types it uses.
 */
using System;
using System.Drawing;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Circuit;

namespace ElleRen.Core.Diagramming.Tools.Circuit;

public class TunnelDiodeTool :
	EntityTool<ConcreteTunnelDiode>
{
	public TunnelDiodeTool( CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters ) :
		base( canvas, definition, parameters )
	{
	}

	public override CreationResult<ConcreteTunnelDiode> CreateNewEntity()
	{
		// The name is the project's default for TunnelDiode. The diagram element begins with empty
		// bounds, so its default size is applied before the result is built.
		var newCircuit = new TunnelDiode(this.Canvas.Project, this.Canvas.Project.GetDefaultName(typeof(TunnelDiode), null)).CreateTypedDiagramElement(RectangleF.Empty);
		newCircuit.SetDefaultSize();

		return new CreationResult<ConcreteTunnelDiode>( newCircuit );
	}

	public override Type GetConcreteElementType()
	{
		return typeof(ConcreteTunnelDiode);
	}

	public override Type GetElementType()
	{
		return typeof(TunnelDiode);
	}
}
