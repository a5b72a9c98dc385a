/*
 * Creates a test case element: a UmlActivity is named from the project's default names with
 * "TestCase" as the base. It is converted to its typed diagram element, given a
 * TestCaseStereotype, and then passed to AddStereotypeTo.
 */
using System;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Stereotypes;
using ElleRen.Core.DiagramItems.Uml;

namespace ElleRen.Core.Diagramming.Tools.SysML;

public class TestCaseTool : EntityTool<ConcreteUmlActivity>
{
	public TestCaseTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
	{
	}

	public override CreationResult<ConcreteUmlActivity> CreateNewEntity()
	{
		ConcreteUmlActivity concreteUmlActivity = new UmlActivity(Canvas.Project, Canvas.Project.GetDefaultName(typeof(UmlActivity), "TestCase")).CreateTypedDiagramElement();
		concreteUmlActivity.AddStereotype(new TestCaseStereotype());
		AddStereotypeTo(concreteUmlActivity);
		return new CreationResult<ConcreteUmlActivity>(concreteUmlActivity);
	}

	public override Type GetConcreteElementType()
	{
		return typeof(ConcreteUmlActivity);
	}

	/// <summary>
	/// Returns the model type that CreateNewEntity constructs, while GetConcreteElementType returns
	/// its diagram element counterpart.
	/// </summary>
	public override Type GetElementType()
	{
		return typeof(UmlActivity);
	}
}
