/*
 * Adds a comment entity below a diagram item and links the two with a comment connector. Execute
 * first looks for free space by moving a candidate rectangle sideways, alternating left and right
 * in growing steps, until the diagram reports empty space there. It then records both new items in
 * CreatedItems. Undo and Redo act only on that list, so they remove or re-add exactly what Execute
 * created.
 */
using System.Collections.Generic;
using ElleRen.DiagramItems.UmlObjects;
using System.Drawing;
using ElleRen.Projecting;
using ElleRen.DiagramItems;
using ElleRen.DiagramItems.Concrete;
using ElleRen.Commands.CommandCategories;

namespace ElleRen.Commands
{
    public class AddCommentCommand: Command, IDiagramItemLifeCycleCommand
    {
        private Diagram diagram;
        private List<ConcreteDiagramItem> createdItems = new List<ConcreteDiagramItem>();

        public Diagram Diagram
        {
            get { return diagram; }
            set { diagram = value; }
        }
        public ConcreteDiagramItem DiagramItem
        {
            get { return (ConcreteDiagramItem)Parameter; }
        }
        public List<ConcreteDiagramItem> CreatedItems
        {
            get { return createdItems; }
            set { createdItems = value; }
        }

        public AddCommentCommand(ConcreteDiagramItem item, Diagram diagram): base(item)
        {
            this.diagram = diagram;
        }

        public override Command Execute()
        {
            RectangleF newBounds;
            // The comment is built with empty bounds only so its default width and height can size
            // every candidate rectangle.
            ConcreteEntity comment = (ConcreteEntity)new UmlComment(diagram.Project, "Comment", "", "").GetConcreteItem(RectangleF.Empty);
            // sign is the horizontal offset of the current candidate. distance keeps every
            // candidate 100 units below the item's bottom edge.
            int sign = 0;
            int distance = 100;

            do
            {
                RectangleF bounds = DiagramItem.Bounds;
                // X = item.X + sign - (itemWidth - commentWidth) / 2. For an item at X 0 with
                // width 200 and a comment of width 100, the first candidate's X is 0 + 0 - 50 =
                // -50.
                newBounds = new RectangleF(bounds.X + sign - (DiagramItem.Bounds.Width - comment.Bounds.Width) / 2, DiagramItem.Bounds.Bottom + distance, comment.Bounds.Width, comment.Bounds.Height);

                // The offsets tried are 0, 10, -20, 30, -40 and so on, because each step flips the
                // side and adds 10 to the size. The loop ends only once IsEmptySpace accepts a
                // candidate.
                if (sign > 0)
                {
                    sign = -sign - 10;
                }
                else
                {
                    sign = -sign + 10;
                }
            } while (!diagram.IsEmptySpace(newBounds));

            comment.Bounds = newBounds;
            Diagram.AddItem((ConcreteDiagramItem)comment);
            createdItems.Add((ConcreteDiagramItem)comment);

            // The connector gets a project-wide unique id. UpdatePoints runs after both ends are
            // set, since its points depend on both items.
            UmlCommentConnector commentConnector = new UmlCommentConnector(diagram.Project.GenerateUniqueId(true));
            commentConnector.CommentedItem = DiagramItem;
            commentConnector.CommentItem = comment;
            commentConnector.UpdatePoints();

            Diagram.AddItem(commentConnector);
            createdItems.Add(commentConnector);
            return this;
        }

        public override void Undo()
        {
            // Items are removed by Uid, but the same instances stay in createdItems so Redo can
            // add them back.
            foreach (ConcreteDiagramItem diagramItem in createdItems)
            {
                Diagram.RemoveItem(diagramItem.Uid);
            }
        }

        public override void Redo()
        {
            foreach (ConcreteDiagramItem diagramItem in createdItems)
            {
                Diagram.AddItem(diagramItem);
            }
        }
    }
}
