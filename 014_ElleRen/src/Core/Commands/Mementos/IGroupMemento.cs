/*
 * Holds one memento per originator, keyed by the originator itself.
 */
using System.Collections.Generic;

namespace ElleRen.Core.Commands.Mementos
{
    public interface IGroupMemento
    {
        Dictionary<IMultiMementoOriginator, Memento> UntypedMementos { get; }
    }
}
