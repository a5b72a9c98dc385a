using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;
using ElleRen.Core.Projecting.Versioning;
using ElleRen.Synchro.Synchronization;
using GarreTix.Common.TextRendering;

namespace ElleRen.Core.DiagramItems.Uml.Interfaces;

/// <summary>
/// Interface representing a UML interaction fragment.
/// </summary>
public interface IUmlInteractionFragment : IUmlNamedElement, IUmlEntity
{
    /// <summary>
    /// Gets or sets a string specifying the <see cref="UmlInteractionFragmentKind"/>.
    /// </summary>
    /// <value>String specifying the <see cref="UmlInteractionFragmentKind"/> enumeration value that represents
    /// the operation being performed when the interaction fragment is used.</value>
    string InteractionOperator { get; set; }

    /// <summary>
    /// Gets the list of <see cref="UmlInteractionOperand"/> instances that make up this interaction fragment.
    /// </summary>
    /// <value>List of <see cref="UmlInteractionOperand"/> instances that specify the list of
    /// operands that make up this interaction fragment.</value>
    IReadOnlyList<UmlInteractionOperand> Operands { get; }

    /// <summary>
    /// Adds the specified operand to the list of operands.
    /// </summary>
    /// <param name="operand"><see cref="UmlInteractionOperand"/> instance that represents the operand
    /// that is being added to the interaction fragment.</param>
    void AddOperand(UmlInteractionOperand operand);

    /// <summary>
    /// Removes the specified operand from the list of operands.
    /// </summary>
    /// <param name="operand"><see cref="UmlInteractionOperand"/> instance that represents the operand
    /// that is being removed from the interaction fragment.</param>
    void RemoveOperand(UmlInteractionOperand operand);
}
