using System;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Stereotypes;
using ElleRen.Core.DiagramItems.Uml;

namespace ElleRen.Core.Diagramming.Tools.SysML;

/// <summary>
/// Tool that places a unit, modelled as an instance specification with the Unit stereotype. It
/// shares its element types with QuantityKindTool, and only the stereotype and name base differ.
/// </summary>
public class UnitTool : EntityTool<ConcreteUmlInstanceSpecification>
{
	public UnitTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
	{
	}

	public override CreationResult<ConcreteUmlInstanceSpecification> CreateNewEntity()
	{
		// The element is cast to the concrete type this tool declares.
		ConcreteUmlInstanceSpecification concreteUmlInstanceSpecification = new UmlInstanceSpecification(Canvas.Project, Canvas.Project.GetDefaultName(typeof(UmlInstanceSpecification), "Unit")).CreateTypedDiagramElement() as ConcreteUmlInstanceSpecification;
		concreteUmlInstanceSpecification.AddStereotype(new UnitStereotype());
		// Runs after the Unit stereotype is attached.
		AddStereotypeTo(concreteUmlInstanceSpecification);
		return new CreationResult<ConcreteUmlInstanceSpecification>(concreteUmlInstanceSpecification);
	}

	public override Type GetConcreteElementType()
	{
		return typeof(ConcreteUmlInstanceSpecification);
	}

	public override Type GetElementType()
	{
		return typeof(UmlInstanceSpecification);
	}
}
