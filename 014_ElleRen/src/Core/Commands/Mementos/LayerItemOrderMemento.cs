using System.Collections.Generic;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Mementos
{
    /// <summary>
    /// Contains information about the order that a list of sibling diagram elements occur in.
    /// </summary>
    public class LayerItemOrderMemento : Memento
    {
        /// <summary>
        /// Maps each sibling element to its stacking position; the positions are taken as given,
        /// with gaps or duplicates not checked.
        /// </summary>
        private Dictionary<IConcreteDiagramElement, int> itemOrder;
        /// <summary>
        /// Gets or sets the item order.
        /// </summary>
        /// <value>The item order.</value>
        public Dictionary<IConcreteDiagramElement, int> ItemOrder
        {
            get { return itemOrder; }
            private set { itemOrder = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:LayerItemOrderMemento"/> class.
        /// </summary>
        /// <param name="itemOrder">The item order.</param>
        public LayerItemOrderMemento(Dictionary<IConcreteDiagramElement,int> itemOrder)
        {
            // Copied so that reordering the live collection after the snapshot leaves the recorded
            // order unchanged; a null argument throws here.
            this.itemOrder = new Dictionary<IConcreteDiagramElement, int>(itemOrder);
        }

    }
}
