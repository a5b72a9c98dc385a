/*
 * Change-tracking helpers. They pick an item's previous-state version when a principal is viewing
 * the previous state, map tracking states to one-character symbols, and take snapshots of current
 * model elements to store as their previous state. Snapshots come from a Cloner built with Diagram
 * as a special type. Each element is cloned once, and then cloned again with reference copying
 * allowed; the second copy is stored, with its own PreviousState cleared. Every snapshot path also
 * resets the element's tracking state to Unchanged.
 */
using System;
using System.Collections.Generic;
using GarreTix.Common.Cloning;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.ChangeTracking
{
	public static class ChangeTrackingHelper
	{
        /// <summary>
        /// Works like the overload below, but accepts any IDiagramOwner and casts the result to T.
        /// </summary>
        public static T GetPreviousStateIfNeeded<T>(IChangeTrackingPrincipal principal, IDiagramOwner item) where T : class
		{
			if (principal.IsPreviousState)
			{
                T value = null;
                if (item is Diagram)
	                value = (item as Diagram).GetOrCreatePreviousState() as T;
				else if (item is Folder)
					value = (item as Folder).GetOrCreatePreviousState() as T;

                // The current item is returned instead when it is neither a Diagram nor a Folder,
                // or when its previous state isn't a T.
                if (value == null)
                    return item as T;
                else
				return value;
			}
			else
				return item as T;
		}

        public static T GetPreviousStateIfNeeded<T>(IChangeTrackingPrincipal principal, T item) where T : class
		{
			if (principal.IsPreviousState)
			{
                T value = null;
                if (item is Diagram)
                    value = (item as Diagram).GetOrCreatePreviousState() as T;
                else if (item is Folder)
                    value = (item as Folder).GetOrCreatePreviousState() as T;

                if (value == null)
                    return item as T;
                else
                    return value;
			}
			else
				return item as T;
		}

        public static string ChangeTrackingStateSymbol(ChangeTrackingState state)
        {
			switch (state)
			{
				// Added gives "+", Removed gives "X" and Changed gives "*". Any other state, such
				// as Unchanged, gives an empty string.
				case ChangeTrackingState.Added:
					return "+";
				case ChangeTrackingState.Removed:
					return "X";
				case ChangeTrackingState.Changed:
					return "*";
				default:
					return "";
			}
		}

        /// <summary>
        /// The symbol of a project tree item (a diagram, folder, resource item ...), shown as for a
        /// model element when its project tracks changes.
        /// </summary>
        public static string ChangeTrackingStateSymbol(IChangeTrackable item)
        {
            Project project = (item as IProjectOwned)?.Project;
            // Items with no owning project, or in a project without TrackedChanges, get an empty
            // symbol whatever their state.
            return project != null && project.TrackedChanges ? ChangeTrackingStateSymbol(item.ChangeTrackingState) : "";
        }

        public static string ChangeTrackingStateSymbol(IChangeTrackingPrincipal item)
		{
            // A null principal or one with no project gets an empty symbol.
            if (item != null && item.Project != null && item.Project.TrackedChanges)
                return ChangeTrackingStateSymbol(item.ChangeTrackingState);
            else
                return "";
		}

		public static void SetPreviousState(ModelElementBase modelElementBase)
		{
            Cloner cloner = new Cloner(new Type[] { typeof(Diagram) });
			modelElementBase.SetVersionedEntityId();
			// The result of this first clone is discarded. It runs before AllowCopyReferences is
			// switched on, and only the second clone below becomes the stored snapshot.
			cloner.Clone(modelElementBase);
			
			cloner.AllowCopyReferences = true;
			ModelElementBase previousState = cloner.Clone(modelElementBase);
			// Clearing this keeps the snapshot from carrying a chain of earlier states.
			previousState.PreviousState = null;
            // The model is cloned by the same cloner and attached to the snapshot, not shared with
            // the current element.
            previousState.Model = (ModelElement)cloner.Clone(modelElementBase.Model);

            modelElementBase.PreviousState = previousState;
			
			modelElementBase.ChangeTrackingState = ChangeTrackingState.Unchanged;
		}

		public static void SetPreviousStates(IEnumerable<ModelElementBase> currentStates)
		{
			// One cloner is shared by all elements, which are also passed to its constructor. The
			// first loop clones every element before the second loop takes any stored copy.
			Cloner cloner = new Cloner(new Type[] { typeof(Diagram) }, currentStates);
			foreach (ModelElementBase modelElementBase in currentStates)
			{
				modelElementBase.SetVersionedEntityId();
				cloner.Clone(modelElementBase);
			}

			foreach (ModelElementBase modelElementBase in currentStates)
			{
				ModelElementBase originalState = cloner.Clone(modelElementBase);
                originalState.Model = (ModelElement)cloner.Clone(modelElementBase.Model);
				originalState.PreviousState = null;

				modelElementBase.PreviousState = originalState;
				modelElementBase.ChangeTrackingState = ChangeTrackingState.Unchanged;
			}
		}

        public static void SetPreviousState(IChangeTrackingPrincipal element)
        {
            if (element is ModelElementBase)
				SetPreviousState(element as ModelElementBase);
			else if (element is ModelElement)
				SetPreviousState((element as ModelElement).Base);
			else if (element is Diagram || element is Folder)
			{
				// A Diagram or Folder builds its own previous state, passing true to
				// GetOrCreatePreviousState. The Folder branch is reached only when the element
				// isn't a Diagram.
				element.PreviousState = (element as Diagram)?.GetOrCreatePreviousState(true) ?? (IChangeTrackingPrincipal)(element as Folder).GetOrCreatePreviousState(true);
				element.ChangeTrackingState = ChangeTrackingState.Unchanged;
			}
		}

        public static T GetPreviousModelState<T>(Object element) where T : class
        {
            if (element == null)
                return null;

            // ModelElement is checked first, so it yields PreviousModelState even if it also
            // carries a PreviousState. A result that isn't a T comes back as null.
            if (element is ModelElement)
                return (element as ModelElement).PreviousModelState as T;

            if (element is IChangeTrackingPrincipal)
                return (element as IChangeTrackingPrincipal).PreviousState as T;

            return null;
        }
    }
}
