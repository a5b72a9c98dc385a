/*
 * Memento holding item order for each layer, keyed by DiagramLayer.
 */
using ElleRen.Core.Projecting;
using System.Collections.Generic;

namespace ElleRen.Core.Commands.Mementos
{
  public class OrderMemento : Memento
  {
    Dictionary<DiagramLayer, LayerItemOrderMemento> itemOrder;
    public Dictionary<DiagramLayer, LayerItemOrderMemento> ItemOrder
    {
      get { return itemOrder; }
      private set { itemOrder = value; }
    }

    public OrderMemento(Dictionary<DiagramLayer, LayerItemOrderMemento> itemOrder)
    {
      // Copies the map, so later adds or removals in the caller's dictionary leave this snapshot
      // unchanged. A null argument throws.
      this.itemOrder = new Dictionary<DiagramLayer, LayerItemOrderMemento>(itemOrder);
    }
  }
}
