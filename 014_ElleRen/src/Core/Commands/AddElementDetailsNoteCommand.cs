/*
 * Creates a detail note for an element as an undoable command. It places the note in the first
 * empty spot below the element and links the two with a comment connector. Both the note and the
 * connector are handed to the base command, but only the note is returned.
 */
using System.Drawing;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Commands.ContextCommands;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands;

public class AddElementDetailsNoteCommand : DiagramCreationCommand, IDiagramItemLifeCycleCommand
{
	public IConcreteDiagramElement Element { get { return element; } }

	private IConcreteDiagramElement element;
	private string commentText;

	public AddElementDetailsNoteCommand(IConcreteDiagramElement element, Diagram diagram, IElementEditor diagramControl, string commentText = null) :
		base(diagram, diagramControl)
	{
		this.element = element;
		this.commentText = commentText;
	}

	protected override IConcreteDiagramElement SpecificExecute()
	{
		var umlElementDetail = (new UmlElementDetail(Diagram.Project, "")).CreateTypedDiagramElement(RectangleF.Empty);
		var umlElementName = Diagram.Project.GetDefaultName(umlElementDetail.ModelElement);
		umlElementDetail.Name = umlElementName;
		// The note's model points at the described element's model element, not at a copy.
		umlElementDetail.ModelElement.Model = Element.ModelElement;
        var rect = new RectangleF();
		var offsetX = 0;
		var offsetY = 100;
		// Candidate rectangles sit 100 units below the element. Their horizontal offsets run 0,
		// 10, -20, 30, -40 and so on until the diagram reports empty space.
		do
		{
			rect = new RectangleF(Element.Bounds.X + offsetX - (Element.Bounds.Width - umlElementDetail.Bounds.Width) / 2,
								  Element.Bounds.Bottom + offsetY, umlElementDetail.Bounds.Width, umlElementDetail.Bounds.Height);
			if (offsetX > 0)
			{
				offsetX = -offsetX - 10;
			}
			else
			{
				offsetX = -offsetX + 10;
			}

		} while (Diagram.IsEmptySpace(rect) == false);
		umlElementDetail.Bounds = rect;
		AddCreatedElement(umlElementDetail);

		// The connector gets a fresh id from the project. Both ends are set before UpdatePoints,
		// so the route is computed from the element and the note.
		var umlCommentConnector = new ConcreteUmlCommentConnector(Diagram.Project, Diagram.Project.GenerateUniqueId(true));
		umlCommentConnector.CommentedItem = Element;
		umlCommentConnector.CommentItem = umlElementDetail;
		umlCommentConnector.UpdatePoints(true);
		AddCreatedElement(umlCommentConnector);
		return umlElementDetail;
	}
}
