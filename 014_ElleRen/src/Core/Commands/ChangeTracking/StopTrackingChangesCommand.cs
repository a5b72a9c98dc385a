using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.ChangeTracking
{
    /// <summary>
    /// Stops tracking the changes of a project; the states recorded so far stay with the elements,
    /// so undo goes on tracking against them.
    /// </summary>
    public class StopTrackingChangesCommand : Command
    {
        public Project Project
        {
            get { return (Project)Parameter; }
        }

        public StopTrackingChangesCommand(Project project)
            : base(project)
        {
        }

        public override Command Execute()
        {
            Project.TrackedChanges = false;
            return this;
        }

        public override void Undo()
        {
            Project.TrackedChanges = true;
        }

        public override void Redo()
        {
            Project.TrackedChanges = false;
        }
    }
}
