using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Projecting.Types;

namespace ElleRen.Core.Commands.Mementos
{
    /// <summary>
    /// The type lists that multi-typed fields had before they were retyped; restoring gives each
    /// field back its own list.
    /// </summary>
    public class MultiRetypingMemento : BasicMemento
    {
        private readonly List<KeyValuePair<IMultiTypedField, List<UmlType>>> states;

        private MultiRetypingMemento(List<KeyValuePair<IMultiTypedField, List<UmlType>>> states)
        {
            this.states = states;
        }

        public static MultiRetypingMemento SaveState(IEnumerable<IMultiTypedField> fields)
        {
            return new MultiRetypingMemento(fields
                .Select(x => new KeyValuePair<IMultiTypedField, List<UmlType>>(x, x.Types.ToList()))
                .ToList());
        }

        public override void RestoreState()
        {
            foreach (var state in states)
                state.Key.Types = state.Value.ToList();
        }
    }
}
