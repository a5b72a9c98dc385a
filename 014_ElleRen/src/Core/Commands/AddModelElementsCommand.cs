using System.Collections.Generic;
using System.Linq;

using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Commands
{
    /// <summary>
    /// Describes a command used for the adding Items to the Model explorer.
    /// </summary>
    public class AddModelElementsCommand : Command, IProjectItemLifeCycleCommand, IProjectTreeChangeCommand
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
        public List<IModelElement> Items
        {
            // The list passed to the constructor is held as the base Parameter, so this cast
            // always matches the constructor's argument type.
            get { return (List<IModelElement>)Parameter; }
        }

        /// <summary>
        /// Creates a new instance of this command
        /// with the specified parameters.
        /// </summary>
        /// <param name="project">Our project.</param>
        /// <param name="items">The Items to add.</param>
        public AddModelElementsCommand(Project project, IEnumerable<IModelElement> items)
            : base(items.ToList())
        {
            this.project = project;
        }

        /// <summary>
        /// Executes this command.
        /// </summary>
        /// <returns>the executed command.</returns>
        public override Command Execute()
        {
            foreach (IModelElement item in Items)
            {
                // Each item is added one by one; Undo walks the same list in the same order to
                // remove them.
                project.AddElementToRepository(item);
            }
            return this;
        }

        /// <summary>
        /// Undoes this command.
        /// </summary>
        public override void Undo()
        {
            foreach (IModelElement item in Items)
            {
                // Removes exactly the items Execute added, so Undo is only meaningful after
                // Execute has run.
                project.RemoveElement(item);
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
