/*
 * Holds one memento of type T per originator, so one saved state can cover many objects. Mementos
 * exposes the typed dictionary itself. UntypedMementos builds a new dictionary on each read,
 * upcasting every value to Memento for callers that only know IGroupMemento.
 */
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Commands.Mementos
{
	public class GroupMemento<T> : Memento, IGroupMemento where T : Memento
	{
		public Dictionary<IMultiMementoOriginator, T> Mementos
		{
			get
			{
				return mementos;
			}
			private set
			{
				mementos = value;
			}
		}

        public Dictionary<IMultiMementoOriginator, Memento> UntypedMementos
        {
            get
            {
                return mementos.ToDictionary(x => x.Key, x => (Memento)x.Value);
            }
        }

		private Dictionary<IMultiMementoOriginator, T> mementos = new Dictionary<IMultiMementoOriginator, T>();

		public GroupMemento()
		{
		}

		public GroupMemento(Dictionary<IMultiMementoOriginator, T> mementos)
		{
			// Copies the entries, so later adds or removes on the caller's dictionary do not reach
			// this memento.
			this.mementos = new Dictionary<IMultiMementoOriginator, T>(mementos);
		}
	}
}
