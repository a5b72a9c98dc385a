using System.Collections.ObjectModel;
using ElleRen.Core.ChangeTracking;

namespace ElleRen.Core.DiagramItems.Uml.Interfaces;

/// <summary>
/// Interface representing an element with triggers.
/// </summary>
public interface IUmlElementWithTriggers : IChangeTrackable
{
    /// <summary>
    /// Gets the collection of triggers for this element.
    /// </summary>
    /// <value>Collection of <see cref="UmlTrigger"/> instances.</value>
    ReadOnlyCollection<UmlTrigger> Triggers { get; }

    /// <summary>
    /// Adds the specified trigger to this element.
    /// </summary>
    /// <param name="trigger"><see cref="UmlTrigger"/> instance that represents the trigger
    /// that is to be added to this element.</param>
    void AddTrigger(UmlTrigger trigger);

    /// <summary>
    /// Removes the specified trigger from this element.
    /// </summary>
    /// <param name="trigger"><see cref="UmlTrigger"/> instance that represents the trigger
    /// that is to be removed from this element.</param>
    void RemoveTrigger(UmlTrigger trigger);

    /// <summary>
    /// Removes all the triggers from this element.
    /// </summary>
    void ClearTriggers();

    /// <summary>
    /// Sets the <see cref="Triggers"/> collection to the specified collection of triggers.
    /// </summary>
    /// <param name="triggers"><see cref="IEnumerable{T}"/> object that is used to iterate over the
    /// set of triggers that will become the <see cref="Triggers"/> collection for this element.</param>
    void SetTriggers(IEnumerable<UmlTrigger> triggers);

    /// <summary>
    /// Adds the specified set of triggers to the existing set of <see cref="Triggers"/>.
    /// </summary>
    /// <param name="triggers"><see cref="IEnumerable{T}"/> object that is used to iterate over the
    /// set of triggers that will be added to the existing <see cref="Triggers"/> collection for this element.</param>
    void AddTriggers(IEnumerable<UmlTrigger> triggers);
}
