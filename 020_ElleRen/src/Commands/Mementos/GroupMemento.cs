/*
 * Keeps one memento of type T per originator, keyed by that originator, and can also hand out the
 * same pairs typed as the base Memento.
 */
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Commands.Mementos
{
	public class GroupMemento<T> : Memento, IGroupMemento where T : Memento
	{
		private Dictionary<IMultiMementoOriginator, T> mementos =
			new Dictionary<IMultiMementoOriginator, T>();
		public Dictionary<IMultiMementoOriginator, T> Mementos
		{
			get { return mementos; }
			private set { mementos = value; }
		}

		/// <summary>
		/// Builds a fresh dictionary on every read, so adding or removing entries in it does not
		/// change Mementos.
		/// </summary>
		public Dictionary<IMultiMementoOriginator, Memento> UntypedMementos
		{
			get
			{
				return this.Mementos.ToDictionary(x => x.Key, x => (Memento)x.Value);
			}
		}

		public GroupMemento()
		{
		}

		public GroupMemento(Dictionary<IMultiMementoOriginator, T> mementos)
		{
			// copy the dictionary
			this.mementos = new Dictionary<IMultiMementoOriginator, T>(mementos);
		}
	}
}
