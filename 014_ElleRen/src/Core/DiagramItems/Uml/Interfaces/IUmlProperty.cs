using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.SourceCodes;
using ElleRen.Core.Projecting.Stereotypes;
using ElleRen.Core.Projecting.Styles;
using ElleRen.Core.Projecting.Versioning;
using ElleRen.Synchro.Synchronization;
using GarreTix.Common.TextRendering;

namespace ElleRen.Core.DiagramItems.Uml.Interfaces;

/// <summary>
/// Represents a UML property.
/// </summary>
public interface IUmlProperty : IUmlConnectableElement, IUmlStructuralFeature, IUmlMultiplicityElement, IUmlDeploymentTarget, ISyntacticItem, ISourceCodeOwner,
    IUmlTypedElement, IUmlFeature
{
    /// <summary>
    /// Gets or sets the ordering of the property's values (the notation's parser sets it).
    /// </summary>
    Ordering Ordering { get; set; }

    void ClearStereotypes();

    StereotypeInstance AddStereotype(Stereotype stereotype);

    /// <summary>
    /// Gets or sets the aggregation kind of the property.
    /// </summary>
    /// <value>One of the <see cref="UmlAggregationKind"/> values representing the
    /// aggregation kind for the associated property.</value>
    UmlAggregationKind AggregationKind { get; set; }

    /// <summary>
    /// Gets or sets the default value.
    /// </summary>
    /// <value>String that is the default value.</value>
    string DefaultValue { get; set; }

    /// <summary>
    /// Gets or sets the reference to any object node pin whose <see cref="IUmlTypedElement.Type"/> 
    /// is a value type, representing the default value.
    /// </summary>
    /// <value><see cref="IUmlTypedElement"/> instance that represents an object node pin whose
    /// <see cref="IUmlTypedElement.Type"/> is a value type, whose value represents the
    /// default value for the property.</value>
    IIdentifiableProjectItem? DefaultValueReference { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether this is a derived property.
    /// </summary>
    /// <value>Boolean value indicating whether this is a derived property.</value>
    bool IsDerived { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether this is the derived union part of the
    /// associated property's subset owner.
    /// </summary>
    /// <value>Boolean value indicating whether this is the derived union part of the
    /// associated property's subset owner.</value>
    bool IsDerivedUnion { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether this is an ID.
    /// </summary>
    /// <value>Boolean value indicating whether this is an ID.</value>
    bool IsID { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether this is a composite.
    /// </summary>
    /// <value>Boolean value indicating whether this is a composite.</value>
    bool IsComposite { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether this is an abstract property.
    /// </summary>
    /// <value>Boolean value indicating whether this is an abstract property.</value>
    bool IsAbstract { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether this is a virtual property.
    /// </summary>
    /// <value>Boolean value indicating whether this is a virtual property.</value>
    bool IsVirtual { get; set; }

    /// <summary>
    /// Gets or sets the constraint expression.
    /// </summary>
    /// <value>String value that is the constraint expression.</value>
    string? Constraint { get; set; }

    /// <summary>
    /// Gets or sets the property that this property redefines.
    /// </summary>
    /// <value><see cref="IUmlProperty"/> instance that is the property that this property redefines.</value>
    IUmlProperty? Redefines { get; set; }

    /// <summary>
    /// Gets or sets the property that this property subsets.
    /// </summary>
    /// <value><see cref="IUmlProperty"/> instance that is the property that this property subsets.</value>
    IUmlProperty? Subsets { get; set; }

    /// <summary>
    /// Gets the reference to the class that owns this property.
    /// </summary>
    /// <value>Reference to the <see cref="IUmlClass"/> instance that owns this property. If the
    /// closest owner of this property as an item is not a <see cref="IUmlClass"/> instance, 
    /// then <c>null</c> is returned.</value>
    IUmlClass? Class { get; }

    /// <summary>
    /// Gets the string representation of this property.
    /// </summary>
    /// <returns><see cref="StructuredString"/> instance representing the string 
    /// representation of this property.</returns>
    StructuredString GetPropertyString();

    /// <summary>
    /// Sets the reference to the attribute that this property redefines.
    /// </summary>
    /// <param name="id">Unique identifier of the property that this property
    /// overrides.</param>
    void SetRedefinesRef(string id);

    /// <summary>
    /// Sets the reference to the attribute that this property subsets.
    /// </summary>
    /// <param name="id">Unique identifier of the property that this property
    /// subsets.</param>
    void SetSubsetsRef(string id);

    /// <summary>
    /// Gets the maximum <see cref="UmlMultiplicityElement.Multiplicity"/> value.
    /// </summary>
    /// <returns><see cref="int"/> that is the maximum <see cref="UmlMultiplicityElement.Multiplicity"/> value.</returns>
    int? GetMaxMultiplicity();

    /// <summary>
    /// Gets the minimum <see cref="UmlMultiplicityElement.Multiplicity"/> value.
    /// </summary>
    /// <returns><see cref="int"/> that is the minimum <see cref="UmlMultiplicityElement.Multiplicity"/> value.</returns>
    int? GetMinMultiplicity();
}
