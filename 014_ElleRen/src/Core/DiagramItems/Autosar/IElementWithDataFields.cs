/*
 * Contract for an item with an ordered, read-only list of data fields, changed through the add,
 * insert, remove and set calls; of the changing calls, only InsertDataField returns a success
 * flag.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ElleRen.Core.DiagramItems.Autosar
{
    public interface IElementWithDataFields
    {
        ReadOnlyCollection<AsDataField> DataFields { get; }

        int GetIndexOf(AsDataField dataField);

        void AddDataField(AsDataField dataField);

        void AddDataFields(IEnumerable<AsDataField> dataFields);

        void RemoveDataField(AsDataField dataField);

        bool InsertDataField(int index, AsDataField dataField);

        void SetDataFields(IEnumerable<AsDataField> dataFields);
    }
}
