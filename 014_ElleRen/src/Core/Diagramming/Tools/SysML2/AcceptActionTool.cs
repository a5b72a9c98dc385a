/*
 * Creates a SysML v2 accept action usage: GetDefaultName is given only the model type, and the
 * element is turned into its typed diagram element and sized to its default. This tool has no
 * stereotype step, unlike the SysML tools.
 */
using System;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.SysML2;

namespace ElleRen.Core.Diagramming.Tools.SysML2;

public class AcceptActionTool : EntityTool<ConcreteSysMLAcceptActionUsage>
{
	public AcceptActionTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
	{
	}

	public override CreationResult<ConcreteSysMLAcceptActionUsage> CreateNewEntity()
	{
		ConcreteSysMLAcceptActionUsage concreteSysMLAcceptActionUsage = new SysMLAcceptActionUsage(Canvas.Project, Canvas.Project.GetDefaultName(typeof(SysMLAcceptActionUsage))).CreateTypedDiagramElement();
		// The element gets its default size here, before it is wrapped in the CreationResult.
		concreteSysMLAcceptActionUsage.SetDefaultSize();
		return new CreationResult<ConcreteSysMLAcceptActionUsage>(concreteSysMLAcceptActionUsage);
	}

	public override Type GetConcreteElementType()
	{
		return typeof(ConcreteSysMLAcceptActionUsage);
	}

	public override Type GetElementType()
	{
		return typeof(SysMLAcceptActionUsage);
	}
}
