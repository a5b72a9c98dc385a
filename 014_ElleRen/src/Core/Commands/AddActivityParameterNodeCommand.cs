/*
 * Adds a new activity parameter node to an existing element's border as an undoable diagram
 * command. SpecificExecute creates the node, nests it in the target diagram element and makes the
 * target's model element own it. It then puts the node on a free border point and hands it to the
 * base command. Undo and Redo undo and redo that ownership link after the base command's own step.
 */
using System.Drawing;
using ElleRen.Core.Commands.CommandCategories;
using GarreTix.Common.Utils;
using ElleRen.Core.Commands.ContextCommands;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Layouts.AutoPositioning;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands;

public class AddActivityParameterNodeCommand : DiagramCreationCommand, IDiagramItemLifeCycleCommand
{
	public IConcreteDiagramElement Entity { get { return entity; } }

	/// <summary>
	/// Assigned only in SpecificExecute, so Undo and Redo depend on an execute having run first.
	/// </summary>
	private IModelElement createdParameter;
	private IConcreteDiagramElement entity;

	public AddActivityParameterNodeCommand(IConcreteDiagramElement entity, Diagram diagram, IElementEditor diagramControl) :
		base(diagram, diagramControl)
	{
		this.entity = entity;
	}

	protected override IConcreteDiagramElement SpecificExecute()
	{
		var pin = (new UmlActivityParameterNode(Diagram.Project, "")).CreateTypedDiagramElement(RectangleF.Empty);
		var pinName = Diagram.Project.GetDefaultName(pin.ModelElement);
		pin.Name = pinName;
		entity.AddNestedElement(pin, false);
		entity.ModelElement.AddOwnedItem(pin.ModelElement, ModelElementRole.None, true);

		FreeBorderPositionForElementResolver resolver = new FreeBorderPositionForElementResolver();
		// Sides are tried in the order left, right, top, bottom; a null result becomes the
		// position type's default value on the next line.
		var borderPosition = resolver.GetFreePosition(entity, new[] { Side.Left, Side.Right, Side.Top, Side.Bottom });
		var point = entity.GetPointOnBorder(borderPosition.GetValueOrDefault());
		pin.BorderSide = BorderElementPosition.Unknown;
		// Centres the node on the border point: a 10 by 10 node at point (100, 50) gets location
		// (95, 45).
		pin.Location = new PointF(point.X - pin.Size.Width / 2, point.Y - pin.Size.Height / 2);
		entity.InvalidateLayout();

		AddCreatedElement(pin);
		createdParameter = pin.ModelElement;
		return pin;
	}

	public override void Undo()
	{
		base.Undo();
		entity.ModelElement.RemoveOwnedItem(createdParameter, ModelElementRole.None);
	}

	public override void Redo()
	{
		base.Redo();
		entity.ModelElement.AddOwnedItem(createdParameter, ModelElementRole.None, true);
	}
}
