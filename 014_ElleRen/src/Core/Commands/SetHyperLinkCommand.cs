using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands
{
    /// <summary>
    /// Handles all aspects of undoing and redoing setting a hyperlink to a ModelElement.
    /// </summary>
    public class SetHyperLinkCommand : ChangeTrackedCommand
    {
        private string oldHyperLink;

        private string newHyperLink;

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
        /// Initializes a new instance of the <see cref="SetHyperLinkCommand"/> class.
        /// </summary>
        /// <param name="element">The ModelElement whose hyperlink should be set.</param>
        /// <param name="hyperLink">The new hyperlink.</param>
        public SetHyperLinkCommand(IModelElement element, string hyperLink)
            : base(element)
        {
            this.element = element;
            newHyperLink = hyperLink;
        }

        protected override void SpecificExecute()
        {
            // Redo goes through this method, so the old link is read again each time and reflects
            // the element's state just before the redo.
            oldHyperLink = Element.HyperLink;
            Element.HyperLink = newHyperLink;
        }

        protected override void SpecificUndo()
        {
            Element.HyperLink = oldHyperLink;
        }

        protected override void SpecificRedo()
        {
            SpecificExecute();
        }
    }
}
