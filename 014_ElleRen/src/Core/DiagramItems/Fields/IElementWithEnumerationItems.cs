/*
 * Declares a change-trackable element holding enumeration item fields, plus a string Uid. The
 * items are exposed read-only, so every edit goes through the remove, insert, clear and add
 * methods.
 */
using System;
using System.Collections.ObjectModel;
using ElleRen.Core.ChangeTracking;

namespace ElleRen.Core.DiagramItems.Fields
{
    public interface IElementWithEnumerationItems : IChangeTrackable
    {
        ReadOnlyCollection<EnumerationItemField> EnumerationItems { get; }

        void RemoveEnumerationItem(EnumerationItemField enumerationItem);

        bool InsertEnumerationItem(int index, EnumerationItemField enumerationItem);

        int GetIndexOf(EnumerationItemField enumerationItem);

        void ClearEnumerationItems();

        void AddEnumerationItem(EnumerationItemField enumerationItem);

        String Uid { get; }
    }
}
