/*
 * A change-trackable project item that may itself be a previous state. It is updated with diagram
 * elements after deserialization, yields commands that accept a removal or reject an addition, and
 * supplies a change applicator and a comparer against its previous state.
 */
using GarreTix.Common.Commands;
using ElleRen.Core.Comparison;
using ElleRen.Core.Comparison.ChangeApplication;
using ElleRen.Core.Projecting;
using System.Collections.Generic;

namespace ElleRen.Core.ChangeTracking
{
    public interface IChangeTrackingPrincipal : IChangeTrackable, IIdentifiableProjectItem
    {
        bool IsPreviousState { get; }


        void UpdateAfterDeserialization(List<IConcreteDiagramElement> elements);


        Command AcceptRemoving();

        Command RejectAdding();


        ChangeApplicator GetChangeApplicator();


        IProjectItemComparer GetComparerWithPreviousState();
    }
}
