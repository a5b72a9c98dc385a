/*
 * Lets code read a group's per-originator mementos without knowing their concrete memento type.
 */
using System.Collections.Generic;

namespace ElleRen.Commands.Mementos
{
	public interface IGroupMemento
	{
        Dictionary<IMultiMementoOriginator, Memento> UntypedMementos { get; }
	}
}
