/*
 * Removes a list of models from the project's Models collection, and Undo puts them back. Redo
 * reruns Execute. Undo uses Add rather than restoring each model's former position, so the order
 * of Models after an undo may differ from the order before the delete.
 */
using System.Collections.Generic;
using ElleRen.Projecting;
using ElleRen.Commands.CommandCategories;

namespace ElleRen.Commands
{
    public class DeleteModelCommand : GroupCommand<Model>, IProjectItemLifeCycleCommand
    {
        private Project project;

        public Project Project
        {
            get { return project; }
            set { project = value; }
        }

        public DeleteModelCommand(List<Model> items, Project project)
            : base(items)
        {
            this.project = project;
        }

        public override Command Execute()
        {
            foreach (Model item in Items.Items)
            {
                project.Models.Remove(item);
            }

            return this;
        }

        public override void Undo()
        {
            foreach (Model item in Items.Items)
            {
                project.Models.Add(item);
            }
        }

        public override void Redo()
        {
            Execute();
        }
    }
}
