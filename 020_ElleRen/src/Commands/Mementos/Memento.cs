/*
 * Abstract base for memento objects; only derived classes can construct it.
 */
namespace ElleRen.Commands.Mementos
{
	public abstract class Memento
	{
		protected Memento()
		{
		}
	}
}
