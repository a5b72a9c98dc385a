using System.Collections.Generic;

using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Commands.CommandCategories;
using IPropertiesCommand = GarreTix.Common.Commands.CommandCategories.IPropertiesCommand;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramRendering;

namespace ElleRen.Core.Commands
{
    /// <summary>
    /// A command for changing documentation of diagram items.
    /// </summary>
    public class DocumentationCommand : MementoGroupCommand<IModelElement>, IPropertiesCommand
    {
        private string documentation;
        /// <summary>
        /// Gets or sets the new documentation.
        /// </summary>
        /// <value>Documentation.</value>
        public string Documentation
        {
            get { return documentation; }
            set { documentation = value; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is cumulative.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is cumulative; otherwise, <c>false</c>.
        /// </value>
        public override bool IsAutoCumulative
        {
            // Cumulative, so repeated documentation edits may be combined into one undo step.
            get { return true; }
        }


        /// <summary>
        /// Creates a new instance of the DocumentationCommand.
        /// </summary>
        /// <param name="items">Items whose documentation should be changed.</param>
        /// <param name="documentation">The new documentation.</param>
        public DocumentationCommand(List<IModelElement> items, string documentation)
            : base(items)
        {
            this.documentation = documentation;
        }


        /// <summary>
        /// Executes this command.
        /// </summary>
        /// <returns>A command that can actually be executed and undone.</returns>
        public override Command Execute()
        {
            // The base call runs first so the state before the change is captured for undo.
            base.Execute();

            foreach (var item in Items.Items)
            {
                // Every selected item gets the same text, replacing whatever it had.
                ItemDocumentation.SetMainDocumentation(item, new GarreTix.Common.TextRendering.FormattedText(documentation));
            }

            return this;
        }

        /// <summary>
        /// Gets the name of the command.
        /// </summary>
        /// <returns>Name.</returns>
        public override string ToString()
        {
            return "Documentation";
        }
    }
}
