/*
 * Creates a value type element as a UmlDataType named from the project's defaults with "ValueType"
 * as the base and marked with a ValueTypeStereotype.
 */
using System;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Stereotypes;
using ElleRen.Core.DiagramItems.Uml;

namespace ElleRen.Core.Diagramming.Tools.SysML;

public class ValueTypeTool : EntityTool<ConcreteUmlDataType>
{
	/// <summary>
	/// Casts the base Parameters to CompositeStructureToolParameters; the constructor accepts only
	/// that type, so the cast matches what the tool was built with.
	/// </summary>
	public bool AllowCompositeStructure => ((CompositeStructureToolParameters)base.Parameters).AllowCompositeStructure;

	public ValueTypeTool(CanvasProcessor canvas, ToolDefinition definition, CompositeStructureToolParameters parameters) : base(canvas, definition, parameters)
	{
	}

	public override CreationResult<ConcreteUmlDataType> CreateNewEntity()
	{
		// The flag above plays no part in creation, so every call builds the same stereotyped data
		// type.
		ConcreteUmlDataType concreteUmlDataType = new UmlDataType(Canvas.Project, Canvas.Project.GetDefaultName(typeof(UmlDataType), "ValueType")).CreateTypedDiagramElement();
		concreteUmlDataType.AddStereotype(new ValueTypeStereotype());
		AddStereotypeTo(concreteUmlDataType);
		return new CreationResult<ConcreteUmlDataType>(concreteUmlDataType);
	}

	public override Type GetConcreteElementType()
	{
		return typeof(ConcreteUmlDataType);
	}

	public override Type GetElementType()
	{
		return typeof(UmlDataType);
	}
}
