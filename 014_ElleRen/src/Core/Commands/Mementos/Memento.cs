using System;

namespace ElleRen.Core.Commands.Mementos
{
    /// <summary>
    /// Contains information about a state.
    /// </summary>
    [Serializable]
    public abstract class Memento
    {
    }
}
