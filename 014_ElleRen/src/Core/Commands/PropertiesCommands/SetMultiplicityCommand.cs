/*
 * Changes the multiplicity string of a multiplicity element, such as an association attribute, and
 * keeps the prior string for undo. Unlike the commands that redo via SpecificExecute, redo here
 * assigns newMultiplicity directly, so oldMultiplicity keeps the value captured by the first
 * execute.
 */
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Controls the undo and redo functions when you change the multiplicity
    /// of an element like an association attribute.
    /// </summary>
    public class SetMultiplicityCommand : ElleRen.Core.Commands.BaseCommands.ChangeTrackedCommand
    {
        private IUmlMultiplicityElement element;
        private string oldMultiplicity;
        private string newMultiplicity;

        public IUmlMultiplicityElement Element
        {
            get { return element; }
        }

        public SetMultiplicityCommand(IUmlMultiplicityElement element, string multiplicity)
            : base(element)
        {
            this.element = element;
            newMultiplicity = multiplicity;
        }

        protected override void SpecificExecute()
        {
            oldMultiplicity = Element.Multiplicity;
            Element.Multiplicity = newMultiplicity;
        }

        protected override void SpecificUndo()
        {
            Element.Multiplicity = oldMultiplicity;
        }

        protected override void SpecificRedo()
        {
            // oldMultiplicity is left untouched, so an undo after this redo restores the value
            // from before the first execute.
            Element.Multiplicity = newMultiplicity;
        }
    }
}
