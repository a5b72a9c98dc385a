/*
 * Redefinable element that adds a settable static flag.
 */
namespace ElleRen.Core.DiagramItems.UmlObjects.Interfaces
{
    public interface IUmlFeature : IUmlRedefinableElement
    {
        bool IsStatic { get; set; }
    }
}
