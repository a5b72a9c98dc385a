/*
 * Creates a viewpoint element as a UmlClass whose default name uses "ViewPoint" as the base. It
 * carries a ViewpointStereotype before the base's AddStereotypeTo runs.
 */
using System;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Stereotypes;
using ElleRen.Core.DiagramItems.Uml;

namespace ElleRen.Core.Diagramming.Tools.SysML;

public class ViewpointTool : EntityTool<ConcreteUmlClass>
{
	public ViewpointTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
	{
		// Adds the "viewpoint" string to the base's Stereotypes list at construction, alongside
		// the ViewpointStereotype object that each new element receives.
		Stereotypes.Add("viewpoint");
	}

	public override CreationResult<ConcreteUmlClass> CreateNewEntity()
	{
		ConcreteUmlClass concreteUmlClass = new UmlClass(Canvas.Project, Canvas.Project.GetDefaultName(typeof(UmlClass), "ViewPoint")).CreateTypedDiagramElement();
		concreteUmlClass.AddStereotype(new ViewpointStereotype());
		AddStereotypeTo(concreteUmlClass);
		return new CreationResult<ConcreteUmlClass>(concreteUmlClass);
	}

	public override Type GetConcreteElementType()
	{
		return typeof(ConcreteUmlClass);
	}

	public override Type GetElementType()
	{
		return typeof(UmlClass);
	}
}
