/*
 * Adds, removes or toggles one marker on a BPMN activity. Execute acts only when the marker's
 * presence makes the requested action meaningful, and it records which change happened. Undo
 * reverses that recorded change, and Redo runs Execute again.
 */
using System;
using System.Linq;
using ElleRen.Core.DiagramItems.Bpmn;

namespace ElleRen.Core.Commands.Bpmn
{
    public class SetActivityMarkerCommand : BaseCommands.ChangeTrackedCommand
    {
        private IBpmnActivity activity;
        private ActivityMarker activityMarker;
        private ListAction action;
        /// <summary>
        /// These two flags let Undo reverse only a change that really happened. Both stay false
        /// when Execute changed nothing.
        /// </summary>
        private bool wasAdded;
        private bool wasRemoved;

        public IBpmnActivity Activity
        {
            get { return activity; }
        }

        public SetActivityMarkerCommand(IBpmnActivity activity, ActivityMarker activityMarker, ListAction action)
            : base(activity)
        {
            this.activity = activity;
            this.activityMarker = activityMarker;
            this.action = action;
        }

        protected override void SpecificExecute()
        {
            if (Activity.ActivityMarkers.Contains(activityMarker) == false)
                if (action == ListAction.Add || action == ListAction.Toggle)
                {
                    Activity.AddActivityMarker(activityMarker);
                    wasAdded = true;
                    // Returning here stops a Toggle from reaching the check below, which would see
                    // the marker just added and remove it again.
                    return;
                }

            // An Add on a marker that is already present, or a Remove on one that is absent,
            // passes both checks and leaves the activity unchanged.
            if (Activity.ActivityMarkers.Contains(activityMarker) == true)
                if (action == ListAction.Remove || action == ListAction.Toggle)
                {
                    Activity.RemoveActivityMarker(activityMarker);
                    wasRemoved = true;
                }
        }

        protected override void SpecificUndo()
        {
            // The flags are not reset, and at most one of them is set. Add is checked first.
            if(wasAdded)
                Activity.RemoveActivityMarker(activityMarker);
            else if(wasRemoved)
                Activity.AddActivityMarker(activityMarker);
        }

        protected override void SpecificRedo()
        {
            // After Undo the marker state matches the state before Execute, so the same branch
            // runs again and sets the same flag.
            SpecificExecute();
        }
    }
}
