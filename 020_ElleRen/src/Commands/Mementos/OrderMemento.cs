/*
 * Holds a snapshot of item order for each diagram layer. The constructor copies the dictionary, so
 * later changes to the caller's dictionary leave the snapshot alone. The copy is shallow, so only
 * the key/value pairs themselves are duplicated.
 */
using System.Collections.Generic;
using ElleRen.Projecting;

namespace ElleRen.Commands.Mementos
{
    class OrderMemento : Memento
    {
        private Dictionary<DiagramLayer, LayerItemOrderMemento> itemOrder;

        public Dictionary<DiagramLayer, LayerItemOrderMemento> ItemOrder
        {
            get { return itemOrder; }
            private set { itemOrder = value; }
        }

        public OrderMemento(Dictionary<DiagramLayer, LayerItemOrderMemento> itemOrder)
            : base()
        {
            this.itemOrder = new Dictionary<DiagramLayer, LayerItemOrderMemento>(itemOrder);
        }
    }
}
