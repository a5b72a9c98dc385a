/*
 * Creates a requirement element: a new UmlClass is named through the project's default-name lookup
 * with "Requirement" as the base. It is turned into its typed diagram element, given a
 * RequirementStereotype, and then passed to the base's AddStereotypeTo.
 */
using System;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Stereotypes;
using ElleRen.Core.DiagramItems.Uml;

namespace ElleRen.Core.Diagramming.Tools.SysML;

public class RequirementTool : EntityTool<ConcreteUmlClass>
{
	public RequirementTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
	{
	}

	public override CreationResult<ConcreteUmlClass> CreateNewEntity()
	{
		ConcreteUmlClass concreteUmlClass = new UmlClass(Canvas.Project, Canvas.Project.GetDefaultName(typeof(UmlClass), "Requirement")).CreateTypedDiagramElement();
		concreteUmlClass.AddStereotype(new RequirementStereotype());
		AddStereotypeTo(concreteUmlClass);
		return new CreationResult<ConcreteUmlClass>(concreteUmlClass);
	}

	/// <summary>
	/// Reports the diagram element type that CreateNewEntity returns, matching the tool's generic
	/// argument.
	/// </summary>
	public override Type GetConcreteElementType()
	{
		return typeof(ConcreteUmlClass);
	}

	public override Type GetElementType()
	{
		return typeof(UmlClass);
	}
}
