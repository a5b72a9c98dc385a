/*
 * Declares the contract for a model element owning an ordered list of UI items. The list is
 * exposed read-only and changed by add, remove, insert or replace at an index, remove at an index,
 * clear, or full replacement.
 */
using System.Collections.Generic;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.UserInterface
{
    #region Interface IElementWithUIItems

    public interface IElementWithUIItems : IModelElement
    {
        IReadOnlyList<UIItem> Items { get; }

        UIItem AddItem(UIItem item);

        void RemoveItem(UIItem item);

        void RemoveItemAt(int index);

        void InsertItem(int index, UIItem item);

        void SetItem(int index, UIItem item);

        void ClearItems();

        void SetItems(List<UIItem> items);
    }

    #endregion
}
