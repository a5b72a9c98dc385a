using ElleRen.Core.Commands;

namespace ElleRen.Core.Commands.Mementos;

/// <summary>
/// Holds one memento of type T for each originator, so a single undo step can cover many elements.
/// </summary>
public class GroupMemento<T> : Memento, IGroupMemento where T : Memento
{
    Dictionary<IMultiMementoOriginator, T> mementos = new();

    /// <summary>
    /// Gets the mementos.
    /// </summary>
    public Dictionary<IMultiMementoOriginator, T> Mementos
    {
        get { return mementos; }
        private set { mementos = value; }
    }

    /// <summary>
    /// Builds a new dictionary on every access, so changes to the result do not reach the stored
    /// mementos.
    /// </summary>
    public Dictionary<IMultiMementoOriginator, Memento> UntypedMementos => mementos.ToDictionary(x => x.Key, x => (Memento)x.Value);

    /// <summary>
    /// Initializes a new instance of the <see cref="GroupMemento&lt;T&gt;"/> class.
    /// </summary>
    public GroupMemento()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="GroupMemento&lt;T&gt;"/> class.
    /// </summary>
    /// <param name="mementos">The mementos.</param>
    public GroupMemento(Dictionary<IMultiMementoOriginator, T> mementos)
    {
        // Copies the dictionary, so later changes to the caller's dictionary do not affect this
        // memento.
        this.mementos = new Dictionary<IMultiMementoOriginator, T>(mementos);
    }
}
