/*
 * Single-typed field: a type, an optional size, a size support flag, and ChangeType, which returns
 * a memento.
 */
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.Projecting.Types;

namespace ElleRen.Core.DiagramItems;

public interface ITypedField
{
    UmlType Type { get; set; }

    string TypeSize { get; set; }

    bool TypeSizeSupported { get; }

    BasicMemento ChangeType(UmlType newType, string size = null);
}
