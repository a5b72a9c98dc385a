using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Mementos;

/// <summary>
/// Records change-tracking flags for a set of elements; an empty sequence gives a memento whose
/// restore does nothing.
/// </summary>
public class ChangeTrackingStateMemento : BasicMemento
{
    Dictionary<ModelElementBase, ChangeTrackingState> states = new();

    /// <summary>
    /// Saves the states for the set of elements.
    /// </summary>
    /// <param name="elements"></param>
    /// <returns></returns>
    public static ChangeTrackingStateMemento SaveState(IEnumerable<ModelElementBase> elements)
    {
        var memento = new ChangeTrackingStateMemento();

        foreach (var element in elements)
        {
            // A sequence that lists an element twice keeps the state seen first, since Add would
            // throw on a duplicate key.
            if (!memento.states.ContainsKey(element))
                memento.states.Add(element, element.ChangeTrackingState);
        }

        return memento;
    }

    ChangeTrackingStateMemento()
    {
    }

    /// <summary>
    /// Restores the saved state.
    /// </summary>
    public override void RestoreState()
    {
        // Restores every element that was captured; elements added afterwards are left untouched.
        foreach (var kvp in states)
            kvp.Key.ChangeTrackingState = kvp.Value;
    }
}
