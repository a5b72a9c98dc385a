/*
 * Creates a unit element as a UmlObject whose default name uses "Unit" as the base. It is
 * stereotyped with UnitStereotype and then passed to the base's AddStereotypeTo.
 */
using System;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Stereotypes;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Diagramming.Tools.SysML;

public class UnitTool : EntityTool<ConcreteUmlObject>
{
	public UnitTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
	{
	}

	public override CreationResult<ConcreteUmlObject> CreateNewEntity()
	{
		// The as-cast gives null when the typed element is not a ConcreteUmlObject, and in that
		// case the AddStereotype call on the next line throws a NullReferenceException.
		ConcreteUmlObject concreteUmlInstanceSpecification = new UmlObject(Canvas.Project, Canvas.Project.GetDefaultName(typeof(UmlObject), "Unit")).CreateTypedDiagramElement() as ConcreteUmlObject;
		concreteUmlInstanceSpecification.AddStereotype(new UnitStereotype());
		AddStereotypeTo(concreteUmlInstanceSpecification);
		return new CreationResult<ConcreteUmlObject>(concreteUmlInstanceSpecification);
	}

	public override Type GetConcreteElementType()
	{
		return typeof(ConcreteUmlObject);
	}

	public override Type GetElementType()
	{
		return typeof(UmlObject);
	}
}
