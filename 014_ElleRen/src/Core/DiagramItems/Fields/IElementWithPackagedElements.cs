/*
 * Declares an identifiable, change-trackable element that owns an editable list of packaged
 * element fields. Implementers also answer queries for the added, changed and removed fields.
 */
using System.Collections.Generic;

using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Fields
{
    public interface IElementWithPackagedElements : IChangeTrackable, IIdentifiableProjectItem
    {
        IList<PackagedElementField> PackagedElementFields { get; }

        void SetPackagedElementFields(IEnumerable<PackagedElementField> fields);

        void RemovePackagedElementField(PackagedElementField field);

        bool InsertPackagedElementField(int index, PackagedElementField field);

        int GetIndexOf(PackagedElementField field);

        void ClearPackagedElementFields();

        void AddPackagedElementField(PackagedElementField field);

        /// <summary>
        /// Returns a List, separate from the IList property above; what "all" adds beyond that
        /// property is up to the implementer.
        /// </summary>
        List<PackagedElementField> GetAllPackagedElementFields();
        List<PackagedElementField> GetAddedPackagedElementFields();
        List<PackagedElementField> GetChangedPackagedElementFields();
        List<PackagedElementField> GetRemovedPackagedElementFields();
    }
}
