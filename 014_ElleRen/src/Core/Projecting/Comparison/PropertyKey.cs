/*
 * Names the properties of elements, attributes, operations, parameters, receptions, documentation
 * and packaged elements that a comparison can report as different, one member per property.
 */
using System;

using ElleRen;

namespace ElleRen.Core.Projecting.Comparison;

public enum PropertyKey
{
    /// <summary>
    /// Zero, the default of an unset key, names no property.
    /// </summary>
    None = 0,
    /// <summary>
    /// Values are positional, so inserting a member anywhere shifts the number of every later one.
    /// </summary>
    Name,
    Stereotype,
    TaggedValueName,
    TaggedValueValue,
    TaggedValueType,
    CustomID,
    CreationDate,
    HyperLink,
    IsAbstract,
    IsActive,
    IsLeaf,
    IsRoot,
    IsVirtual,
    Visibility,
    ProjectVisibility,
    Documentation,
    TaggedValue,
    Attribute,
    Operation,
    /// <summary>
    /// From here on, each key's prefix groups it by the kind of member item it belongs to.
    /// </summary>
    AttributeName,
    AttributeConstraint,
    AttributeCustomID,
    AttributeDefaultValue,
    AttributeIsAbstract,
    AttributeIsReadOnly,
    AttributeIsSequence,
    AttributeIsStatic,
    AttributeIsUnion,
    AttributeIsVirtual,
    AttributeMultiplicity,
    AttributeOrdering,
    AttributeRedefines,
    AttributeSubsets,
    AttributeStereotype,
    AttributeTaggedValue,
    AttributeType,
    OperationName,
    OperationConstraint,
    OperationeCustomID,
    OperationIsAbstract,
    OperationIsQuery,
    OperationIsOrdered,
    OperationIsStatic,
    OperationIsUnique,
    OperationIsVirtual,
    OperationRedefines,
    OperationType,
    OperationStereotype,
    OperationTaggedValue,
    OperationParameter,
    ParameterDefaultValue,
    ParameterName,
    ParameterType,
    ParameterTaggedValue,
    /// <summary>
    /// Location, Size and Layer describe diagram placement rather than model data.
    /// </summary>
    Location,
    Size,
    Layer,
    AttributeUniqueness,
    ReceptionName,
    Reception,
    Documentations,
    DocumentationName,
    DocumentationExportable,
    PackagedElementName,
    PackagedElement

}
