using System.Collections.Generic;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands
{
    /// <summary>
    /// Handles changes to the named fields of a <see cref="ModelElement"/>.
    /// </summary>
    public class SetNamedFieldsCommand : ChangeTrackedCommand
    {
        private List<INamedField> oldFields;

        private List<INamedField> newFields;

        private ModelElement element;

        /// <summary>
        /// Gets the element.
        /// </summary>
        /// <value>The element.</value>
        public ModelElement Element
        {
            get { return element; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SetNamedFieldsCommand"/> class.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="newFields">The new fields.</param>
        public SetNamedFieldsCommand(ModelElement element, List<INamedField> newFields)
            : base(element)
        {
            this.element = element;
            // Copied so later changes to the caller's list do not affect redo.
            this.newFields = new List<INamedField>(newFields);
        }

        protected override void SpecificExecute()
        {
            // A copy of the current fields, taken on every execute, so undo restores them even if
            // the element's own list changes.
            oldFields = new List<INamedField>(element.GetAllNamedFields());

            Element.SetNamedFields(newFields);
        }

        protected override void SpecificUndo()
        {
            Element.SetNamedFields(oldFields);
        }

        protected override void SpecificRedo()
        {
            Element.SetNamedFields(newFields);
        }
    }
}
