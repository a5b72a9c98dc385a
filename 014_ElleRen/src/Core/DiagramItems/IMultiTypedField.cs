/*
 * Fields with several UML types: set the whole list, add or remove one, or toggle one, which
 * returns a BasicMemento.
 */
using System.Collections.Generic;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.Projecting.Types;

namespace ElleRen.Core.DiagramItems;

public interface IMultiTypedField
{
    IReadOnlyList<UmlType> Types { get; set; }

    void AddType(UmlType type);

    void RemoveType(UmlType type);

    BasicMemento ToggleType(UmlType newType);
}
