/*
 * Adds a new lifeline beside an existing one as an undoable command. First it shifts diagram
 * content horizontally to open room on the chosen side. Then it searches outward from the context
 * element for empty space and hands the lifeline to the base command. The shift command is stored
 * so Undo and Redo can replay it around the base command's own step.
 */
using System.Drawing;
using GarreTix.Common.Commands;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Commands.ContextCommands;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Diagramming.Tools.Common;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands;

public class AddLifelineCommand : DiagramCreationCommand, IDiagramItemLifeCycleCommand
{
	public IConcreteDiagramElement ContextElement { get { return contextElement; } }

	/// <summary>
	/// Chooses the side: true places the lifeline to the left of the context element, false to the
	/// right.
	/// </summary>
	private bool addToLeft;
	/// <summary>
	/// Built and executed in SpecificExecute; Undo and Redo assume it is set.
	/// </summary>
	private CombinedCommand moveCommand;
	private IConcreteDiagramElement contextElement;

	public AddLifelineCommand(IConcreteDiagramElement contextElement, Diagram diagram, IElementEditor diagramControl,
	                          bool addToLeft) :
		base(diagram, diagramControl)
	{
		this.contextElement = contextElement;
		this.addToLeft = addToLeft;
	}

	protected override IConcreteDiagramElement SpecificExecute()
	{
		var umlLifeline = (new UmlLifeline(Diagram.Project, "")).CreateTypedDiagramElement(RectangleF.Empty);
		var umlLifelineName = Diagram.Project.GetDefaultName(umlLifeline.ModelElement);
		umlLifeline.Name = umlLifelineName;
		int x;
		int offsetX;
		if (addToLeft)
		{
			// Moves content from just left of the context element's left edge further left by the
			// lifeline's width plus 105.
			moveCommand = MoveTool.GetHorizontalMoveCommand(Diagram,
			                                                new Point((int) contextElement.Bounds.Left - 5,
			                                                          (int) contextElement.Bounds.Y),
			                                                new Point(
				                                                (int) (contextElement.Bounds.Left - umlLifeline.Width - 105),
				                                                (int) contextElement.Bounds.Y),
			                                                true, true, null);
			offsetX = -100;
			x = (int) contextElement.Bounds.Left;
		}
		else
		{
			moveCommand = MoveTool.GetHorizontalMoveCommand(Diagram,
			                                                new Point((int) contextElement.Bounds.Right + 5,
			                                                          (int) contextElement.Bounds.Y),
			                                                new Point(
				                                                (int) (contextElement.Bounds.Right + umlLifeline.Width + 105),
				                                                (int) contextElement.Bounds.Y),
			                                                true, true, null);
			offsetX = 100;
			x = (int) contextElement.Bounds.Right;
		}
		// The shift runs before the empty-space search, so the search sees the moved layout.
		moveCommand.Execute();
		RectangleF rect;
		// With addToLeft false and a right edge at 300, the candidates start at x = 400, then 500,
		// 600 and so on. Each keeps the context element's Y and the lifeline's size. The left side
		// steps by -100 from the left edge in the same way.
		float currentX = x + offsetX;
		do
		{
			rect = new RectangleF(currentX, ContextElement.Bounds.Y, umlLifeline.Bounds.Width, umlLifeline.Bounds.Height);
			currentX += offsetX;
		} while (Diagram.IsEmptySpace(rect, 5, true) == false);

		umlLifeline.Bounds = rect;
		AddCreatedElement(umlLifeline);
		return umlLifeline;
	}

	public override void Undo()
	{
		// Undo reverses the execute order: first the created lifeline is undone, then the shift.
		base.Undo();
		moveCommand.Undo();
	}

	public override void Redo()
	{
		// Redo follows the execute order, restoring the shift before the lifeline is redone into
		// the opened space.
		moveCommand.Redo();
		base.Redo();
	}
}
