using System;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Stereotypes;
using ElleRen.Core.DiagramItems.Uml;

namespace ElleRen.Core.Diagramming.Tools.SysML;

/// <summary>
/// Tool that places a quantity kind, modelled as an instance specification with the QuantityKind
/// stereotype.
/// </summary>
public class QuantityKindTool : EntityTool<ConcreteUmlInstanceSpecification>
{
	public QuantityKindTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
	{
	}

	public override CreationResult<ConcreteUmlInstanceSpecification> CreateNewEntity()
	{
		// The default name is requested for UmlInstanceSpecification with "QuantityKind" as the
		// base, and the new element is cast to the concrete type this tool declares.
		ConcreteUmlInstanceSpecification concreteUmlInstanceSpecification = new UmlInstanceSpecification(Canvas.Project, Canvas.Project.GetDefaultName(typeof(UmlInstanceSpecification), "QuantityKind")).CreateTypedDiagramElement() as ConcreteUmlInstanceSpecification;
		concreteUmlInstanceSpecification.AddStereotype(new QuantityKindStereotype());
		// Runs after the QuantityKind stereotype is attached, on the same element.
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
