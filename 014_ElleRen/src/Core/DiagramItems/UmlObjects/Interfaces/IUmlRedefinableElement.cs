/*
 * Named element that adds a settable leaf flag.
 */
namespace ElleRen.Core.DiagramItems.UmlObjects.Interfaces
{
    public interface IUmlRedefinableElement : IUmlNamedElement
    {
        bool IsLeaf { get; set; }
    }
}
