using System.Linq;
using System;
using System.Drawing;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.ErdItems;

namespace ElleRen.Core.Diagrams.Other
{
    /// <summary>
    /// Class which represents an entity relationship diagram.
    /// </summary>
    [Serializable]
    public class EntityRelationshipDiagram : Diagram
    {
        protected EntityRelationshipDiagram()
        {
        }
        /// <summary>
        /// Gets the type of the diagram.
        /// </summary>
        public override string TypeName
        {
            // Type key for entity-relationship diagrams.
            get { return "entity-relationship"; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EntityRelationshipDiagram"/> class.
        /// </summary>
        /// <param name="owner">The model which owns this diagram.</param>
        public EntityRelationshipDiagram(IDiagramOwner owner)
            : base(owner)
        {
            this.Name = owner.Project.GetDefaultNameForDiagram(this);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EntityRelationshipDiagram"/> class.
        /// </summary>
        /// <param name="owner">The model which owns this diagram.</param>
        /// <param name="id">The diagram Id.</param>
        public EntityRelationshipDiagram(IDiagramOwner owner, string id)
            : base(owner, id)
        {
            // A diagram created with a given id still gets the project's default name here.
            this.Name = owner.Project.GetDefaultNameForDiagram(this);
        }

        /// <summary>
        /// Auto arranges all the items on the diagram.
        /// </summary>
        public override void AutoArrange()
        {
            // Lays entities out in rows left to right, starting at (10,10) with a 100-unit gap.
            // Other items are not moved.
            var items = AllElements.ToList();

            Point location = new Point(10, 10);
            int largestHeight = 0;
            for (int i = 0; i < items.Count; i++)
            {
                if (items[i].ModelElement is ErdEntity)
                {
                    items[i].Bounds = new RectangleF(location, items[i].Bounds.Size);
                    if (items[i].Bounds.Height > largestHeight)
                        largestHeight = (int)items[i].Bounds.Height;

                    location.X += (int)items[i].Bounds.Width + 100;
                    // A row wraps once X passes 1000. For example, three entities 300 wide are
                    // placed at X = 10, 410 and 810, and the next X would be 1210, so the next row
                    // starts 100 below the tallest entity.
                    if (location.X > 1000)
                    {
                        location.X = 10;
                        location.Y += largestHeight + 100;
                        largestHeight = 0;
                    }
                }
            }
        }
    }
}
