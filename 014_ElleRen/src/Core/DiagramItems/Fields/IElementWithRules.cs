/*
 * Declares an identifiable, change-trackable element with an editable list of rule fields. Like
 * receptions, SetRules takes an IList rather than an IEnumerable.
 */
using System.Collections.Generic;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Fields
{
    public interface IElementWithRules : IChangeTrackable, IIdentifiableProjectItem
    {
        IList<RuleField> Rules { get; }

        void RemoveRule(RuleField rule);

        bool InsertRule(int index, RuleField rule);

        int GetIndexOf(RuleField rule);

        void ClearRules();

        void AddRule(RuleField rule);

        void SetRules(IList<RuleField> rules);
    }
}
