/*
 * Declares an identifiable, change-trackable element that owns an editable list of SysML fields.
 * Implementers also report which fields were added, changed or removed, and which are fixed.
 */
using System.Collections.Generic;
using ElleRen.Core.DiagramItems.SysML2.Fields;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Fields
{
    public interface IElementWithSysMLFields : IChangeTrackable, IIdentifiableProjectItem
    {
        IList<SysMLField> SysMLFields { get; }

        void SetSysMLFields(IEnumerable<SysMLField> sysMLFields);

        void RemoveSysMLField(SysMLField sysMLField);

        bool InsertSysMLField(int index, SysMLField sysMLField);

        int GetIndexOf(SysMLField sysMLField);

        void ClearSysMLFields();

        void AddSysMLField(SysMLField sysMLField);

        List<SysMLField> GetAddedSysMLFields();
        List<SysMLField> GetChangedSysMLFields();
        List<SysMLField> GetRemovedSysMLFields();
        /// <summary>
        /// Unlike the added, changed and removed queries, which return a List, the fixed fields
        /// come back as an IList.
        /// </summary>
        IList<SysMLField> GetFixedSysMLFields();
    }
}
