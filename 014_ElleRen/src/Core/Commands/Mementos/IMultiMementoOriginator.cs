/*
 * Produces a memento for a given command and restores state from a single memento or a group
 * memento.
 */
using GarreTix.Common.Commands;

namespace ElleRen.Core.Commands.Mementos
{
    public interface IMultiMementoOriginator
    {
        Memento GetMementoFor(GarreTix.Common.Commands.Command command);
        void SetMemento(Memento memento);
        void SetMemento(IGroupMemento memento);
    }
}
