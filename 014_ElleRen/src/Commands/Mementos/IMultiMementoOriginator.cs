/*
 * Contract for an object that produces a memento for a command and restores itself from a single
 * or a grouped memento.
 */
namespace ElleRen.Commands.Mementos
{
	public interface IMultiMementoOriginator
	{
		Memento GetMementoFor(GarreTix.Common.Commands.Command command);
		void SetMemento(Memento memento);
		void SetMemento(IGroupMemento memento);
	}
}
