/*
 * Switches a multiplicity element between unique and non-unique by setting its Uniqueness value,
 * and keeps the previous value for undo. Redo writes newUniqueness directly, so the value saved by
 * the first execute is what every later undo restores.
 */
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Command for changing the uniqueness property between unique and non-unique
    /// on a multiplicity element
    /// </summary>
    public class SetUniquenessCommand : ElleRen.Core.Commands.BaseCommands.ChangeTrackedCommand
    {
        private IUmlMultiplicityElement element;
        private Uniqueness oldUniqueness;
        private Uniqueness newUniqueness;

        public IUmlMultiplicityElement Element
        {
            get { return element; }
        }

        public SetUniquenessCommand(IUmlMultiplicityElement element, Uniqueness uniqueness)
            : base(element)
        {
            this.element = element;
            newUniqueness = uniqueness;
        }

        protected override void SpecificExecute()
        {
            // Saved at execute time, so the restored value is the one present just before the
            // command ran, not at construction.
            oldUniqueness = Element.Uniqueness;
            Element.Uniqueness = newUniqueness;
        }

        protected override void SpecificUndo()
        {
            Element.Uniqueness = oldUniqueness;
        }

        protected override void SpecificRedo()
        {
            Element.Uniqueness = newUniqueness;
        }
    }
}
