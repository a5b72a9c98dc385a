/*
 * Declares an identifiable, change-trackable element with an editable list of reception fields.
 * Unlike several sibling interfaces, its replace method, SetReceptions, takes an IList rather than
 * any IEnumerable.
 */
using System.Collections.Generic;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Fields
{
    public interface IElementWithReceptions : IChangeTrackable, IIdentifiableProjectItem
    {
        IList<ReceptionField> Receptions { get; }

        void RemoveReception(ReceptionField reception);

        bool InsertReception(int index, ReceptionField reception);

        int GetIndexOf(ReceptionField reception);

        void ClearReceptions();

        void AddReception(ReceptionField reception);

        void SetReceptions(IList<ReceptionField> receptions);
    }
}
