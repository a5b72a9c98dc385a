/*
 * Describes an element that keeps its constraint fields in order: its uid and project, a read-only
 * view of the list, and calls that add a constraint, insert one at an index, remove one, clear
 * them all and find a constraint's index.
 */
using System.Collections.ObjectModel;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Fields
{
    /// <summary>What holds constraint fields (a block's constraints compartment).</summary>
    public interface IElementWithConstraints : IChangeTrackable
    {
        string Uid { get; }

        Project Project { get; }

        ReadOnlyCollection<ConstraintField> Constraints { get; }

        void AddConstraint(ConstraintField constraint);

        void RemoveConstraint(ConstraintField constraint);

        void InsertConstraint(int index, ConstraintField constraint);

        void ClearConstraints();

        int GetIndexOf(ConstraintField constraint);
    }
}
