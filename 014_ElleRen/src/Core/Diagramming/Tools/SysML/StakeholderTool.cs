/*
 * Creates a stakeholder element as a UmlActor whose default name uses "Stakeholder" as the base. A
 * StakeholderStereotype is attached before the element is handed to the base's AddStereotypeTo.
 */
using System;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Stereotypes;
using ElleRen.Core.DiagramItems.Uml;

namespace ElleRen.Core.Diagramming.Tools.SysML;

public class StakeholderTool : EntityTool<ConcreteUmlActor>
{
	public StakeholderTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
	{
		// The "stakeholder" string is added to the base's Stereotypes list once per tool instance,
		// separately from the stereotype object that CreateNewEntity attaches.
		Stereotypes.Add("stakeholder");
	}

	public override CreationResult<ConcreteUmlActor> CreateNewEntity()
	{
		ConcreteUmlActor concreteUmlActor = new UmlActor(Canvas.Project, Canvas.Project.GetDefaultName(typeof(UmlActor), "Stakeholder")).CreateTypedDiagramElement();
		concreteUmlActor.AddStereotype(new StakeholderStereotype());
		AddStereotypeTo(concreteUmlActor);
		return new CreationResult<ConcreteUmlActor>(concreteUmlActor);
	}

	public override Type GetConcreteElementType()
	{
		return typeof(ConcreteUmlActor);
	}

	public override Type GetElementType()
	{
		return typeof(UmlActor);
	}
}
