/*
 * Contract for items placed in the project tree. Each item has an order index, siblings, a parent
 * and children, a rule for which items it may hold, a creation date and a list of entangled items.
 */
using ElleRen.Core;
using ElleRen.Core.Projecting.Aliases;
using GarreTix.Common.Extensions;
using System;
using System.Collections.Generic;

namespace ElleRen.Core.Projecting;

    public interface IOrderableItem : IIdentifiableProjectItem, IProjectOwned, INamedItem, IIdentifiable
    {
        /// <summary>
        /// Orders the item among the list that GetSiblings returns.
        /// </summary>
        int ProjectTreeOrderIndex { get; set; }

        IList<IOrderableItem> GetSiblings();
        IList<IOrderableItem> GetChildren(System.Type type);
        IOrderableItem GetParent();

        /// <summary>
        /// Checks whether the given item may be placed under this one.
        /// </summary>
        bool CanBeSubItem(IOrderableItem item);

        void AddSubItem(IOrderableItem item);
        void RemoveOwnedItem(IOrderableItem item);
        DateTime CreationDate { get; }
        List<IOrderableItem> GetEntangledItems();

    }
