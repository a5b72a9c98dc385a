/*
 * Adds a new pin to an existing element's border as an undoable diagram command. The pin's diagram
 * element is nested in the target, and its model element becomes an owned item of the target's
 * model element. The pin is then centred on a free border point. Undo and Redo remove and restore
 * that ownership in addition to what the base command does.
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

public class AddPinCommand : DiagramCreationCommand, IDiagramItemLifeCycleCommand
{
	public IConcreteDiagramElement Entity { get { return entity; } }

	/// <summary>
	/// Holds the pin's model element for Undo and Redo; it is null until SpecificExecute runs.
	/// </summary>
	private IModelElement createdParameter;
	private IConcreteDiagramElement entity;

	public AddPinCommand(IConcreteDiagramElement entity, Diagram diagram, IElementEditor diagramControl) :
		base(diagram, diagramControl)
	{
		this.entity = entity;
	}

	protected override IConcreteDiagramElement SpecificExecute()
	{
		var pin = (new UmlPin(Diagram.Project, "")).CreateTypedDiagramElement(RectangleF.Empty);
		var pinName = Diagram.Project.GetDefaultName(pin.ModelElement);
		pin.Name = pinName;
		entity.AddNestedElement(pin, false);
		entity.ModelElement.AddOwnedItem(pin.ModelElement, ModelElementRole.None, true);

		FreeBorderPositionForElementResolver resolver = new FreeBorderPositionForElementResolver();
		// Left, right, top and bottom are tried in that order. If none is returned,
		// GetValueOrDefault supplies the default position.
		var borderPosition = resolver.GetFreePosition(entity, new[] { Side.Left, Side.Right, Side.Top, Side.Bottom });
		var point = entity.GetPointOnBorder(borderPosition.GetValueOrDefault());
		pin.BorderSide = BorderElementPosition.Unknown;
		// Subtracting half the size centres the pin on the border point; for an 8 by 8 pin at (40,
		// 20) the location is (36, 16).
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
