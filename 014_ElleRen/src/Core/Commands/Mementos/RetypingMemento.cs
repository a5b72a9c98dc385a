using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Uml;

namespace ElleRen.Core.Commands.Mementos
{
    /// <summary>
    /// The types (and type sizes) that a set of fields or typed elements had before they were
    /// retyped; restoring gives each of them back its own.
    /// </summary>
    public class RetypingMemento : BasicMemento
    {
        private readonly List<BasicMemento> states;

        private RetypingMemento(IEnumerable<BasicMemento> states)
        {
            this.states = states.ToList();
        }

        public static RetypingMemento SaveState(IEnumerable<ITypedField> fields)
        {
            return new RetypingMemento(fields.Select(x => (BasicMemento)new TypedFieldMemento(x)));
        }

        public static RetypingMemento SaveState(IEnumerable<IUmlTypedElement> elements)
        {
            return new RetypingMemento(elements.Select(x => (BasicMemento)new TypedElementMemento(x)));
        }

        public override void RestoreState()
        {
            foreach (BasicMemento state in states)
                state.RestoreState();
        }
    }
}
