/*
 * Tool that creates ArchGoal model elements and returns each one as a ConcreteArchGoal diagram
 * element. The constructor adds a default stereotype only when the parameters carry none with a
 * name. CreateNewEntity names, sizes and passes each new element through AddStereotypeTo.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Archimate.Nodes;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;
using ElleRen.Core.Projecting.Storage;

namespace ElleRen.Core.Diagramming.Tools.ArchiMate;

public class ArchGoalTool : EntityTool<ConcreteArchGoal>
{
	#region Constructors

	public ArchGoalTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
	{
		if (parameters.Stereotype == null || string.IsNullOrEmpty(parameters.Stereotype.Name))
		{
			Stereotypes.Add((Stereotype)"motivation");
		}
	}

	#endregion

	#region Methods

	public override CreationResult<ConcreteArchGoal> CreateNewEntity()
	{
		// The name comes from the project's default for the ArchGoal type, and the element starts
		// from an empty rectangle until SetDefaultSize gives it a size.
		var newElement = new ArchGoal(Canvas.Project, Canvas.Project.GetDefaultName(typeof(ArchGoal))).CreateTypedDiagramElement(RectangleF.Empty);
		newElement.SetDefaultSize();

		AddStereotypeTo(newElement);

		return new CreationResult<ConcreteArchGoal>(newElement);
	}

	public override Type GetConcreteElementType()
	{
		return typeof(ConcreteArchGoal);
	}

	public override Type GetElementType()
	{
		return typeof(ArchGoal);
	}

	#endregion
}
