using System;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Stereotypes;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Diagramming.Tools.SysML;

/// <summary>
/// Tool that places a quantity kind, modelled as an instance specification with the QuantityKind
/// stereotype.
/// </summary>
public class QuantityKindTool : EntityTool<ConcreteUmlObject>
{
	public QuantityKindTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
	{
	}

	public override CreationResult<ConcreteUmlObject> CreateNewEntity()
	{
		// The default name is requested for UmlObject with "QuantityKind" as the
		// base, and the new element is cast to the concrete type this tool declares.
		ConcreteUmlObject concreteUmlInstanceSpecification = new UmlObject(Canvas.Project, Canvas.Project.GetDefaultName(typeof(UmlObject), "QuantityKind")).CreateTypedDiagramElement() as ConcreteUmlObject;
		concreteUmlInstanceSpecification.AddStereotype(new QuantityKindStereotype());
		// Runs after the QuantityKind stereotype is attached, on the same element.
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
