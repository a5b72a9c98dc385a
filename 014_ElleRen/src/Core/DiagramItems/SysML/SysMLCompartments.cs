using ElleRen.Core.DiagramItems.MultiPartElements;

namespace ElleRen.Core.DiagramItems.SysML;

/// <summary>
/// Creates the compartment that holds the fields of a compartment type of a SysML 1 element:
/// operations, constraints, or attributes for the property, part, reference and value
/// compartments.
/// </summary>
internal static class SysMLCompartments
{
    public static ElementCompartment Create(AbstractMultiPartElement parent, ElementCompartmentType type)
    {
        if (type == ElementCompartmentType.OperationsCompartment)
            return new OperationsCompartment(parent, type);
        if (type == ElementCompartmentType.ConstraintsCompartment)
            return new ConstraintsCompartment(parent, type);
        return new AttributesCompartment(parent, type);
    }
}
