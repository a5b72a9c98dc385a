/*
 * Takes one data source out of the project's list and keeps its position, so that Undo can put it
 * back in the same place.
 */
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.DynamicData;

namespace ElleRen.Core.Commands.DataSources
{
    /// <summary>
    /// Removes a data source from a project; undo puts it back in its place.
    /// </summary>
    public class RemoveDataSourceCommand : Command, IDataSourceTreeCommand
    {
        private readonly DataSource item;
        private int index;

        public Project Project
        {
            get { return (Project)Parameter; }
        }

        public RemoveDataSourceCommand(Project project, DataSource item)
            : base(project)
        {
            this.item = item;
        }

        public override Command Execute()
        {
            // Recorded before removal, and again on each Redo. For [A, B, C], removing B stores 1,
            // and Undo inserts B at 1 to give [A, B, C].
            index = Project.DataSources.IndexOf(item);
            Project.DataSources.Remove(item);
            return this;
        }

        public override void Undo()
        {
            // A negative index means IndexOf did not find the source, so Undo inserts nothing.
            if (index >= 0)
                Project.DataSources.Insert(index, item);
        }

        public override void Redo()
        {
            Execute();
        }
    }
}
