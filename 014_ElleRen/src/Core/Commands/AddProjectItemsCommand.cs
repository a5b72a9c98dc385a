using System.Collections.Generic;

using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Commands
{
    /// <summary>
    /// Describes a command used for the adding Items to the Model explorer.
    /// </summary>
    public class AddProjectItemsCommand : Command, IProjectItemLifeCycleCommand, IProjectTreeChangeCommand
    {
        //Our project
        private Project project;

        /// <summary>
        /// Gets/Sets the project.
        /// </summary>
        public Project Project
        {
            get { return project; }
            set { project = value; }
        }

        /// <summary>
        /// Gets the Items to be added.
        /// </summary>
        public List<ModelElement> Items
        {
            // The list passed to the constructor is held as the base Parameter, so this cast
            // always matches the constructor's argument type.
            get { return (List<ModelElement>)Parameter; }
        }

        /// <summary>
        /// Creates a new instance of this command
        /// with the specified parameters.
        /// </summary>
        /// <param name="project">Our project.</param>
        /// <param name="items">The Items to add.</param>
        public AddProjectItemsCommand(Project project, List<ModelElement> items)
            : base(items)
        {
            this.project = project;
        }

        /// <summary>
        /// Executes this command.
        /// </summary>
        /// <returns>the executed command.</returns>
        public override Command Execute()
        {
            foreach (ModelElement item in Items)
            {
                // Each item is added one by one; Undo walks the same list in the same order to
                // remove them.
                project.AddItemToRepository(item);
            }
            return this;
        }

        /// <summary>
        /// Undoes this command.
        /// </summary>
        public override void Undo()
        {
            foreach (ModelElement item in Items)
            {
                // Removes exactly the items Execute added, so Undo is only meaningful after
                // Execute has run.
                project.RemoveItem(item);
            }
        }

        /// <summary>
        /// Redos this command.
        /// </summary>
        public override void Redo()
        {
            // Redo replays Execute, adding every item in the list to the repository again.
            Execute();
        }
    }
}
