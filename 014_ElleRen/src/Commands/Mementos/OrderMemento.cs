using System.Collections.Generic;
using ElleRen.Projecting;

// This memento is used to save in which order objects are on a layer
// Every layer has its own memento saved in a dictionary

namespace ElleRen.Commands.Mementos
{
    /// <summary>
    /// Keeps one order record per layer.
    /// </summary>
    public class OrderMemento : Memento
    {
        #region Members
        private Dictionary<DiagramLayer, LayerItemOrderMemento> itemOrder;
        #endregion


        #region Properties
        public Dictionary<DiagramLayer, LayerItemOrderMemento> ItemOrder
        {
            get { return itemOrder; }
            private set { itemOrder = value; }
        }
        #endregion

        #region Constructors/Destructors
        public OrderMemento(Dictionary<DiagramLayer, LayerItemOrderMemento> itemOrder)
        {
            // Copies the dictionary, so later changes to the caller's dictionary do not reach it;
            // the values are shared.
            this.itemOrder = new Dictionary<DiagramLayer, LayerItemOrderMemento>(itemOrder);
        }
        #endregion

    }
}
