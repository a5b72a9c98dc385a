/*
 * Contract for items with a settable UML visibility.
 */
using ElleRen.Types;

namespace ElleRen.Core.DiagramItems;

public interface IUmlVisible
{
    VisibilityType Visibility { get; set; }
}
