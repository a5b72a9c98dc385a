/*
 * Keeps a snapshot of string keys mapped to integer order positions, for restoring the order of
 * items in a layer.
 */
using System.Collections.Generic;

namespace ElleRen.Commands.Mementos
{
    public class LayerItemOrderMemento : Memento
    {
        private Dictionary<string, int> itemOrder;

        public Dictionary<string, int> ItemOrder
        {
            get
            {
                return itemOrder;
            }
            private set
            {
                itemOrder = value;
            }
        }

        public LayerItemOrderMemento(Dictionary<string, int> itemOrder)
        {
            // Copies the dictionary, so later changes to the caller's dictionary do not alter the
            // snapshot, and a null argument throws ArgumentNullException.
            this.itemOrder = new Dictionary<string, int>(itemOrder);
        }

    }
}
