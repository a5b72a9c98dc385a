/*
 * Starts change tracking for a project. First it saves the previous state and tracking state of
 * every distinct model element base, then it makes their present state the baseline. It does the
 * same for every folder and diagram, and then turns tracking on. Undo turns tracking off and
 * writes the saved pairs back. Redo runs Execute again, so the saved pairs are read afresh at that
 * time.
 */
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.ChangeTracking
{
    /// <summary>
    /// Starts tracking the changes of a project: the present state of each element, folder and
    /// diagram becomes the state its later changes are shown against. Undo stops tracking and gives the elements back the states
    /// they had before.
    /// </summary>
    public class TrackChangesCommand : Command
    {
        /// <summary>
        /// Maps each element to the (previous state, tracking state) pair it had before tracking
        /// started. savedItemStates does the same for folders and diagrams.
        /// </summary>
        private readonly Dictionary<ModelElementBase, (ModelElementBase, ChangeTrackingState)> savedStates = new Dictionary<ModelElementBase, (ModelElementBase, ChangeTrackingState)>();
        private readonly Dictionary<IChangeTrackingPrincipal, (IChangeTrackingPrincipal, ChangeTrackingState)> savedItemStates = new Dictionary<IChangeTrackingPrincipal, (IChangeTrackingPrincipal, ChangeTrackingState)>();

        public Project Project
        {
            get { return (Project)Parameter; }
        }

        public TrackChangesCommand(Project project)
            : base(project)
        {
        }

        public override Command Execute()
        {
            savedStates.Clear();
            // Several model elements can share one Base. Distinct saves and resets each base only
            // once, and elements without a base are skipped.
            List<ModelElementBase> elements = Project.AllModelElements.Select(x => x.Base).Where(x => x != null).Distinct().ToList();
            foreach (ModelElementBase element in elements)
                savedStates[element] = (element.PreviousState, element.ChangeTrackingState);
            // Runs only after all states have been saved. Called earlier, it would overwrite the
            // values that Undo needs.
            ChangeTrackingHelper.SetPreviousStates(elements);
            savedItemStates.Clear();
            foreach (IChangeTrackingPrincipal item in Project.GetAllFolders().Cast<IChangeTrackingPrincipal>().Concat(Project.GetAllDiagrams()))
            {
                savedItemStates[item] = (item.PreviousState, item.ChangeTrackingState);
                ChangeTrackingHelper.SetPreviousState(item);
            }
            Project.TrackedChanges = true;
            return this;
        }

        public override void Undo()
        {
            Project.TrackedChanges = false;
            foreach (var (element, (previousState, state)) in savedStates)
            {
                element.PreviousState = previousState;
                element.ChangeTrackingState = state;
            }
            foreach (var (item, (previousState, state)) in savedItemStates)
            {
                item.PreviousState = previousState;
                item.ChangeTrackingState = state;
            }
        }

        public override void Redo()
        {
            // Execute clears both dictionaries before filling them, so Redo never mixes in entries
            // from an earlier run.
            Execute();
        }
    }
}
