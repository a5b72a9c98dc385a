/*
 * Named item extended with a settable visibility.
 */
using ElleRen.Core.Projecting;
using ElleRen.Types;

namespace ElleRen.Core.DiagramItems.UmlObjects.Interfaces
{
    public interface IUmlNamedElement : INamedItem
    {
        VisibilityType Visibility { get; set; }
    }
}
