/*
 * Declares a class property: multiplicity, type and feature traits plus an aggregation kind, a
 * default value as text or as an enumeration item, read-only, derived and ID flags, a constraint
 * string, the properties it redefines or subsets, and its owning class.
 */
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.UmlObjects.Interfaces
{
    public interface IUmlProperty : IUmlMultiplicityElement, IUmlTypedElement, IUmlFeature, IIdentifiable, ISyntacticItem
    {
        UmlAggregationKind AggregationKind { get; set; }
        string DefaultValue { get; set; }
        EnumerationItemField DefaultValueReference { get; set; }

        bool IsReadOnly { get; set; }
        bool IsDerived { get; set; }
        bool IsDerivedUnion { get; set; }
        bool IsID { get; set; }
        string Constraint { get; set; }
        IUmlProperty Redefines { get; set; }
        IUmlProperty Subsets { get; set; }
        UmlClass Class { get; }
    }
}
