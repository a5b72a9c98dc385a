/*
 * Sets the Ordering value of a multiplicity element through its Ordered property and keeps the
 * prior value for undo.
 */
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Command for changing the Ordering property of a multiplicity element
    /// </summary>
    public class SetOrderingCommand : ElleRen.Core.Commands.BaseCommands.ChangeTrackedCommand
    {
        private IUmlMultiplicityElement element;
        private Ordering oldOrdering;
        private Ordering newOrdering;

        public IUmlMultiplicityElement Element
        {
            get { return element; }
        }

        public SetOrderingCommand(IUmlMultiplicityElement element, Ordering ordering)
            : base(element)
        {
            this.element = element;
            newOrdering = ordering;
        }

        protected override void SpecificExecute()
        {
            // Captured on execute only; redo below writes newOrdering directly, so oldOrdering
            // keeps the value from the first execute and a later undo restores it.
            oldOrdering = Element.Ordered;
            Element.Ordered = newOrdering;
        }

        protected override void SpecificUndo()
        {
            Element.Ordered = oldOrdering;
        }

        protected override void SpecificRedo()
        {
            Element.Ordered = newOrdering;
        }
    }
}
