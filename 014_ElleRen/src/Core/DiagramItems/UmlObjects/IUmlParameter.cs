/*
 * Parameter contract: multiplicity and a type, plus a default value string and a direction.
 */
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.DiagramItems.Fields;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    public interface IUmlParameter : IUmlMultiplicityElement, IChangeTrackable, IUmlTypedElement
    {
        string DefaultValue { get; set; }
        ParameterDirectionType Direction { get; set; }
    }
}
