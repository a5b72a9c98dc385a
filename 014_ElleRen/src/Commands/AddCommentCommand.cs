/*
 * Places a new UML comment just under a diagram item and links the two with a comment connector,
 * all as one undoable step. Execute builds the comment and searches for free space by trying
 * horizontal offsets that alternate sides and grow by 10 each time. It then adds the comment and
 * the connector to the diagram and remembers both in CreatedItems. Undo and Redo remove and re-add
 * those same two instances, so they rely on Execute having run first. The diagram control is told
 * about the comment only, not the connector.
 */
using System.Collections.Generic;
using System.Drawing;
using ElleRen.Main;
using ElleRen.ProgSettings;
using ElleRen.Core.Commands.ContextCommands;

using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramRendering;

namespace ElleRen.Core.Commands {
    public class AddCommentCommand : Command, IDiagramItemLifeCycleCommand {
        private Diagram diagram;
        public Diagram Diagram {
            get { return diagram; }
            set { diagram = value; }
        }

        public IContextCommandDiagramControl DiagramControl { get; private set; }
        /// <summary>
        /// The command's parameter, cast back; both constructors pass the commented item as that
        /// parameter.
        /// </summary>
        public ConcreteDiagramItem DiagramItem {
            get { return (ConcreteDiagramItem)Parameter; }
        }

        /// <summary>
        /// Execute fills this in creation order, comment first and then connector; Undo and Redo
        /// walk this list instead of rebuilding anything.
        /// </summary>
        private List<ConcreteDiagramItem> createdItems = new List<ConcreteDiagramItem>();
        public List<ConcreteDiagramItem> CreatedItems {
            get { return createdItems; }
            set { createdItems = value; }
        }

        public AddCommentCommand(ConcreteDiagramItem item, Diagram diagram, IContextCommandDiagramControl diagramControl)
            : base(item) {
            this.diagram = diagram;
            this.DiagramControl = diagramControl;
        }

        /// <summary>The text of the new comment.</summary>
        private readonly string commentText = "";

        /// <summary>Adds a comment with the given text below the item (a text dropped on it).</summary>
        public AddCommentCommand(IConcreteDiagramElement item, Diagram diagram, IContextCommandDiagramControl diagramControl, string commentText)
            : this((ConcreteDiagramItem)item, diagram, diagramControl) {
            // A null text is stored as an empty string, the same value the other constructor
            // leaves in place.
            this.commentText = commentText ?? "";
        }

        public override Command Execute() {
            // The comment element is made with empty bounds only so that its default size can be
            // read; its real position is set after the free-space search.
            ConcreteEntity commentItem = (ConcreteEntity)new UmlComment(diagram.Project, "Comment", "", commentText).CreateDiagramElement(RectangleF.Empty);
            
            int offsetParam = 0;
            RectangleF commentRect;
            int lowerByOffset = 100;

            // The offset changes only after the rectangle is built, so the offsets tried run 0,
            // 10, -20, 30, -40 and so on, always 100 below the item's bottom. Example: an item at
            // X 100 with width 200 and a comment of width 100 give, at offset 0, X = 100 + 0 - 50
            // = 50. The loop ends at the first rectangle the diagram reports as empty space.
            do {
                commentRect = new RectangleF(this.DiagramItem.Bounds.X + offsetParam - (this.DiagramItem.Bounds.Width - commentItem.Bounds.Width) / 2, this.DiagramItem.Bounds.Bottom + lowerByOffset, commentItem.Bounds.Width, commentItem.Bounds.Height);
                if (offsetParam > 0) {
                    offsetParam = -offsetParam - 10;
                }
                else {
                    offsetParam = -offsetParam + 10;
                }

            } while (!diagram.IsEmptySpace(commentRect));

            commentItem.Bounds = commentRect;
            Diagram.AddItem(commentItem);
            createdItems.Add(commentItem);


            // Both ends are set before UpdatePoints so that the connector's points can be worked
            // out from the two items.
            ConcreteUmlCommentConnector cConnector = new ConcreteUmlCommentConnector(diagram.Project, diagram.Project.GenerateUniqueId(true));
            cConnector.CommentedItem = this.DiagramItem;
            cConnector.CommentItem = commentItem;
            cConnector.UpdatePoints();

            Diagram.AddItem(cConnector);
            createdItems.Add(cConnector);

            this.DiagramControl.NotifyNewItemCreated(commentItem);

            return this;
        }

        /// <summary>
        /// Removes the comment and the connector recorded by Execute.
        /// </summary>
        public override void Undo() {
            foreach (ConcreteDiagramItem item in createdItems) {
                Diagram.RemoveItem(item);
            }
        }

        /// <summary>
        /// Puts back the same instances, in the order they were created.
        /// </summary>
        public override void Redo() {
            foreach (ConcreteDiagramItem item in createdItems) {
                Diagram.AddItem(item);
            }
        }
    }
}
