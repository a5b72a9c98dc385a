/*
 * Tool that creates ArchInteraction model elements and returns each one as a
 * ConcreteArchInteraction diagram element in a CreationResult. The project supplies each element's
 * default name; each is then given a default size and passed through AddStereotypeTo. The two type
 * getters pair the diagram type with the model type.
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

public class ArchInteractionTool : EntityTool<ConcreteArchInteraction>
{
	#region Constructors

	/// <summary>
	/// Adds a default stereotype only when the parameters hold no stereotype or one with an empty
	/// name; a stereotype the caller names is left as given.
	/// </summary>
	public ArchInteractionTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
	{
		if (parameters.Stereotype == null || string.IsNullOrEmpty(parameters.Stereotype.Name))
		{
			Stereotypes.Add((Stereotype)"business");
		}
	}

	#endregion

	#region Methods

	public override CreationResult<ConcreteArchInteraction> CreateNewEntity()
	{
		var newElement = new ArchInteraction(Canvas.Project, Canvas.Project.GetDefaultName(typeof(ArchInteraction))).CreateTypedDiagramElement(RectangleF.Empty);
		newElement.SetDefaultSize();

		AddStereotypeTo(newElement);

		return new CreationResult<ConcreteArchInteraction>(newElement);
	}

	public override Type GetConcreteElementType()
	{
		return typeof(ConcreteArchInteraction);
	}

	public override Type GetElementType()
	{
		return typeof(ArchInteraction);
	}

	#endregion
}
