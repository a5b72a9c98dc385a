using System.Collections.Generic;
using ElleRen.Projecting;
using ElleRen.Commands.CommandCategories;

namespace ElleRen.Commands
{
    /// <summary>
    /// Represents an access modifier for a diagram item.
    /// </summary>
    public class VisibilityCommand : GroupCommand<AbstractDiagramItem>, IPropertiesCommand
    {
        private VisibilityModifier visibility;
        /// <summary>
        /// Gets or sets a new access modifier for a diagram item.
        /// </summary>
        public VisibilityModifier Visibility
        {
            get { return visibility; }
            set { visibility = value; }
        }
        /// <summary>
        /// A list of the diagram items saved before an execution of the command.
        /// </summary>
        protected Dictionary<AbstractDiagramItem, VisibilityModifier> savedValues = 
            new Dictionary<AbstractDiagramItem, VisibilityModifier>();

        /// <summary>
        /// Creates a new instance of the VisibilityCommand class.
        /// </summary>
        /// <param name="items">A collection suitable for manipulating a set of items.</param>
        /// <param name="visibility">A new accesss modifier.</param>
        public VisibilityCommand(List<AbstractDiagramItem> items, VisibilityModifier visibility) : base(items) 
        {
            this.visibility = visibility;
        }
               /// <summary>
        /// Executes a command.
        /// </summary>
        /// <returns>Itself.</returns>
        public override Command Execute()
        {
            // Execute runs again on Redo, so the old values are cleared first; without this, Add
            // would throw on a key that is already present.
            savedValues.Clear();
            foreach (var item in Items.Items)
            {
                // The value is stored before it is overwritten, so Undo gets the state from before
                // this run. Adding the same item twice throws, because Add rejects a duplicate
                // key.
                savedValues.Add(item, item.Visibility);
                item.Visibility = visibility;
            }
            return this;
        }
        /// <summary>
        /// Returns the name of the command.
        /// </summary>
        /// <returns>A string with the name of the command.</returns>
        public override string ToString()
        {
            return "Visibility";
        }
        /// <summary>
        /// Undoes a command.
        /// </summary>
        public override void Undo()
        {
            foreach (var item in Items.Items)
            {
                // This indexer throws if the item set has changed since Execute and an item has no
                // saved value.
                item.Visibility = savedValues[item];
            }
        }
        /// <summary>
        /// Redoes a command.
        /// </summary>
        public override void Redo()
        {
            // Redo saves the current values again, so a later Undo goes back to the state just
            // before this Redo.
            this.Execute();
        }
    }
}
