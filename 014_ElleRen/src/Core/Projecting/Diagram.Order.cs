using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Commands.Mementos;

namespace ElleRen.Core.Projecting
{
    /// <summary>
    /// The diagram as the originator of OrderCommand's mementos: the stacking order of the
    /// elements of each of its layers.
    /// </summary>
    public abstract partial class Diagram : IMultiMementoOriginator, IOrderableItem
    {
        public Memento GetMementoFor(GarreTix.Common.Commands.Command command)
        {
            return new OrderMemento(layers.ToDictionary(layer => layer,
                layer => new LayerItemOrderMemento(layer.Elements.ToDictionary(element => element, element => element.OrderIndex))));
        }

        public void SetMemento(Memento memento)
        {
            if (!(memento is OrderMemento order))
                throw new ArgumentException("Cannot set this memento object.");
            foreach (KeyValuePair<DiagramLayer, LayerItemOrderMemento> layerOrder in order.ItemOrder)
                layerOrder.Key.SetElementOrder(layerOrder.Value.ItemOrder);
        }

        public void SetMemento(IGroupMemento memento)
        {
            throw new ArgumentException("Cannot set this memento object.");
        }

        /// <summary>The items beside the diagram in the project tree: those of its folder.</summary>
        public IList<IOrderableItem> GetSiblings()
        {
            return Owner is Folder folder ? folder.OwnedProjectItems : new List<IOrderableItem> { this };
        }

        /// <summary>A diagram owns no project tree items.</summary>
        public IList<IOrderableItem> GetChildren(Type type) => new List<IOrderableItem>();
        IOrderableItem IOrderableItem.GetParent() => Owner as IOrderableItem;
        public bool CanBeSubItem(IOrderableItem item) => false;
        public void AddSubItem(IOrderableItem item) { }
        public void RemoveOwnedItem(IOrderableItem item) { }
        public List<IOrderableItem> GetEntangledItems() => new List<IOrderableItem>();
    }
}
