/*
 * Declares a UML multiplicity element that also carries a settable read-only flag.
 */
namespace ElleRen.Core.DiagramItems.Uml.Interfaces
{
    public interface IUmlStructuralFeature : IUmlMultiplicityElement
    {
        bool IsReadOnly { get; set; }
    }
}
