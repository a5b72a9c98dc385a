/*
 * Undoable command that takes a group of models out of a project's model list and puts them back
 * on undo.
 */
using System.Collections.Generic;
using ElleRen.DiagramItems.Concrete;
using ElleRen.Commands.Mementos;
using ElleRen.Commands.CommandCategories;
using ElleRen.Projecting;


namespace ElleRen.Commands
{
    public class DeleteModelCommand : GroupCommand<Model>, IProjectItemLifeCycleCommand
    {
        Project project;

        public Project Project
        {
            get
            {
                return project;
            }
            set
            {
                project = value;
            }
        }
        public DeleteModelCommand(List<Model> items, Project project)
            : base(items)
        {
            Project = project;
        }

        /// <summary>
        /// Removes each grouped model from Project.Models, then returns the command itself.
        /// </summary>
        public override Command Execute()
        {
            foreach (var item in Items.Items)
            {
                Project.Models.Remove(item);
            }
            return this;
        }
        /// <summary>
        /// Re-adds the models in group order; nothing records where they sat before removal.
        /// </summary>
        public override void Undo()
        {
            foreach (var item in Items.Items)
            {
                project.Models.Add(item);
            }
        }
        /// <summary>
        /// Redo repeats the removal on the models that Undo put back.
        /// </summary>
        public override void Redo()
        {
            Execute();
        }
    }
}
