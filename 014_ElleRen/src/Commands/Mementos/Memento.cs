/*
 * Abstract base for the state snapshots that memento commands capture and restore.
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
