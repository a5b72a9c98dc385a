using ElleRen.Core.DiagramItems.Fields;

namespace ElleRen.Core.DiagramItems.MultiPartElements
{
    /// <summary>A compartment of a multi-part element that holds its constraints; the properties dialog gives it a page of its own, where its constraints are edited as rules.</summary>
    public interface IConstraintsCompartment : IElementWithConstraints, IElementWithRules
    {
        ElementCompartmentType Type { get; }
    }
}
