/*
 * Sets one documentation text on every diagram item in a group, as an undoable group command.
 * Execute calls the base Execute before it changes any item, then writes the stored text to each
 * item.
 */
using System.Collections.Generic;
using ElleRen.Projecting;
using ElleRen.ProjectBrowsing;
using ElleRen.Commands.CommandCategories;



namespace ElleRen.Commands
{
    public class DocumentationCommand : MementoGroupCommand<AbstractDiagramItem>, IPropertiesCommand
    {
        private string documentation;

        public string Documentation
        {
            get { return documentation; }
            set { documentation = value; }
        }

        /// <summary>
        /// Returns true for every instance, whatever items or text it holds.
        /// </summary>
        public override bool IsCumulative
        {
            get
            {
                return true;
            }
        }

        public DocumentationCommand(List<AbstractDiagramItem> items, string documentation)
            : base(items)
        {
            this.documentation = documentation;
        }

        public override Command Execute()
        {
            // Runs before the loop, so the base command handles the items while they still have
            // their old documentation.
            base.Execute();

            // Every item gets the same text, and any differing values they held before are
            // overwritten.
            foreach (AbstractDiagramItem item in Items.Items)
            {
                item.Documentation = documentation;
            }

            return this;
        }

        public override string ToString()
        {
            return "Documentation";
        }
    }
}
