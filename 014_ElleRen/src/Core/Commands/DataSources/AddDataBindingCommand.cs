/*
 * Appends one binding to the project's binding list. Redo re-runs Execute, which adds the same
 * instance again, and Undo removes that instance.
 */
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.DynamicData;

namespace ElleRen.Core.Commands.DataSources
{
    /// <summary>
    /// Adds a data binding to a project; undo takes it out again.
    /// </summary>
    public class AddDataBindingCommand : Command, IDataSourceTreeCommand
    {
        private readonly DataBinding item;

        public Project Project
        {
            // The project is the parameter handed to the base constructor.
            get { return (Project)Parameter; }
        }

        public AddDataBindingCommand(Project project, DataBinding item)
            : base(project)
        {
            this.item = item;
        }

        public override Command Execute()
        {
            Project.DataBindings.Add(item);
            return this;
        }

        public override void Undo()
        {
            Project.DataBindings.Remove(item);
        }

        public override void Redo()
        {
            Execute();
        }
    }
}
