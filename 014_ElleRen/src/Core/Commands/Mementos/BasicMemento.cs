namespace ElleRen.Core.Commands.Mementos;

/// <summary>
/// Contains information about a state.
/// </summary>
[Serializable]
public abstract class BasicMemento
{
    /// <summary>
    /// Restores the state.
    /// </summary>
    public abstract void RestoreState();
}
