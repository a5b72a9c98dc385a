using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands
{
    /// <summary>
    /// Handles all aspects of undoing and redoing assignment of a custom ID to a ModelElement.
    /// </summary>
    public class SetCustomIDCommand:ChangeTrackedCommand
    {
        private string savedCustomID;

        private string newCustomID;

        private IModelElement element;

        /// <summary>
        /// Gets the element.
        /// </summary>
        /// <value>The element.</value>
        public IModelElement Element
        {
            get { return element; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SetCustomIDCommand"/> class.
        /// </summary>
        /// <param name="element">The ModelElement whose custom ID should be set.</param>
        /// <param name="newCustomID">The new custom ID.</param>
        public SetCustomIDCommand(IModelElement element, string newCustomID)
            : base(element)
        {
            this.element = element;
            this.newCustomID = newCustomID;
        }

        protected override void SpecificExecute()
        {
            // Captured at execute time, not construction, so undo restores the value the element
            // actually had when the command ran.
            savedCustomID = Element.CustomID;
            Element.CustomID = newCustomID;
        }

        protected override void SpecificUndo()
        {
            Element.CustomID = savedCustomID;
        }

        protected override void SpecificRedo()
        {
            // Redo reapplies the stored value without re-reading the current ID, so the saved
            // value from the first execute stays intact.
            Element.CustomID = newCustomID;
        }
    }
}
