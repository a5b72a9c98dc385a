/*
 * A field whose UML type can be read but not set.
 */
using ElleRen.Core.Projecting.Types;

namespace ElleRen.Core.DiagramItems;

public interface IReferencedTypedField
{
    UmlType Type { get; }
}
