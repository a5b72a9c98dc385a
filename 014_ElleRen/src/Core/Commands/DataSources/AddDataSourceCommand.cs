using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.DynamicData;

namespace ElleRen.Core.Commands.DataSources
{
    /// <summary>
    /// Adds a data source to a project; undo takes it out again.
    /// </summary>
    public class AddDataSourceCommand : Command, IDataSourceTreeCommand
    {
        private readonly DataSource item;

        public Project Project
        {
            get { return (Project)Parameter; }
        }

        /// <summary>The data source that the command adds.</summary>
        public DataSource NewDataSource
        {
            get { return item; }
        }

        public AddDataSourceCommand(Project project, DataSource item)
            : base(project)
        {
            this.item = item;
        }

        public override Command Execute()
        {
            Project.DataSources.Add(item);
            return this;
        }

        public override void Undo()
        {
            Project.DataSources.Remove(item);
        }

        public override void Redo()
        {
            Execute();
        }
    }
}
