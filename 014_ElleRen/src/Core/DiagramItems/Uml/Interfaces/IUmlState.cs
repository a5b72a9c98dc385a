using System.Collections.ObjectModel;
using GarreTix.Common.TextRendering;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.SourceCodes;
using ElleRen.Core.Projecting.Styles;
using ElleRen.Core.Projecting.Versioning;
using ElleRen.Synchro.Synchronization;

namespace ElleRen.Core.DiagramItems.Uml.Interfaces;

/// <summary>
/// Interface representing a UML state.
/// </summary>
public interface IUmlState : IUmlRedefinableElement, IUmlNamespace, IUmlVertex
{
    /// <summary>
    /// Gets or sets a string specifying the state invariant.
    /// </summary>
    /// <value>String specifying the state invariant.</value>
    string? StateInvariant { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether this is a composite state.
    /// </summary>
    /// <value>Boolean indicating whether this is a composite state.</value>
    bool IsComposite { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether this is an orthogonal state.
    /// </summary>
    /// <value>Boolean indicating whether this is an orthogonal state.</value>
    bool IsOrthogonal { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether this is a simple state.
    /// </summary>
    /// <value>Boolean indicating whether this is a simple state.</value>
    bool IsSimple { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether this is a submachine state.
    /// </summary>
    /// <value>Boolean indicating whether this is a submachine state.</value>
    bool IsSubmachineState { get; set; }

    /// <summary>
    /// Gets the collection of actions, indexed by the <see cref="UmlStateAction.EnumInternalEntryExit"/>
    /// value, for the associated action.
    /// </summary>
    /// <value>Collection of actions, indexed by the <see cref="UmlStateAction.EnumInternalEntryExit"/>
    /// value, for the associated action.</value>
    ReadOnlyCollection<UmlStateAction> Actions { get; }

    /// <summary>
    /// Gets the source code sets.
    /// </summary>
    /// <value>Source code sets.</value>
    NotifyingDictionary<string, SourceCodeSet> SourceCodeSets { get; }

    /// <summary>
    /// Gets the behavior associated with the specified action.
    /// </summary>
    /// <param name="actionName">String representing the name of the action whose
    /// behavior is to be retrieved. Value must be one of the non-empty strings in the set
    /// <see cref="UmlProcessStateChangeTool.InternalActionNames"/>.</param>
    /// <returns><see cref="string"/> being the behavior associated with the specified action. If the
    /// <paramref name="actionName"/> does not exist, or if this state has no <see cref="Actions"/>,
    /// then an empty string is returned.</returns>
    string GetActionBehavior(string actionName);

    /// <summary>
    /// Adds the state action to this diagram item.
    /// </summary>
    /// <param name="action"><see cref="UmlStateAction"/> instance that represents the action
    /// associated with this diagram item when a particular state
    /// event occurs, indexed by the <see cref="UmlStateAction.EnumInternalEntryExit"/> value.</param>
    void AddAction(UmlStateAction action);

    /// <summary>
    /// Adds the state action to this diagram item.
    /// </summary>
    /// <param name="actions"><see cref="IEnumerable{T}"/> of <see cref="UmlStateAction"/> instances 
    /// that represent the actions
    /// associated with this diagram item when a particular state
    /// event occurs, indexed by the <see cref="UmlStateAction.EnumInternalEntryExit"/> value.</param>
    void AddActions(IEnumerable<UmlStateAction> actions);

    /// <summary>
    /// Sets the state action to this diagram item.
    /// </summary>
    /// <param name="actions"><see cref="IEnumerable{T}"/> of <see cref="UmlStateAction"/> instances 
    /// that represent the actions
    /// associated with this diagram item when a particular state
    /// event occurs, indexed by the <see cref="UmlStateAction.EnumInternalEntryExit"/> value.</param>
    void SetActions(IEnumerable<UmlStateAction> actions);

    /// <summary>
    /// Removes the state action from this diagram item.
    /// </summary>
    /// <param name="action"><see cref="UmlStateAction"/> instance that represents the action
    /// associated with this diagram item when a particular state
    /// event occurs, indexed by the <see cref="UmlStateAction.EnumInternalEntryExit"/> value.</param>
    void RemoveAction(UmlStateAction action);

    /// <summary>
    /// Inserts the specified action into the collection of <see cref="Actions"/> for the
    /// associated state at the specified index.
    /// </summary>
    /// <param name="index">Index at which the action is to be inserted into the collection.</param>
    /// <param name="action"><see cref="UmlStateAction"/> instance that represents the action
    /// that will be inserted into the collection.</param>
    /// <returns>Boolean indicating whether the action was added to the collection.</returns>
    bool InsertAction(int index, UmlStateAction action);

    /// <summary>
    /// Removes all the actions from this state.
    /// </summary>
    void ClearActions();
}
