using System;

using ElleRen;

namespace ElleRen.Core.Projecting;

/// <summary>
/// Identifies which part of an element, such as a name, tagged value or attribute, something refers
/// to.
/// </summary>
public enum PartType
{
    /// <summary>
    /// Values after Other are implicit, so inserting a member shifts every later value.
    /// </summary>
    Other = 0,
    Name,
    CustomID,
    Stereotype,
    TaggedValue,
    TaggedValueName,
    TaggedValueValue,
    Documentation,
    Comment,
    Attribute,
    AttributeName,
    AttributeType,
    AttributeDefaultValue,
    Operation,
    OperationName,
    OperationReturnType,
    OperationParameterName,
    OperationParameterType,
    Rule,
    RuleName,
    RuleConstraint,
    AssociationStartRoleName,
    AssociationEndRoleName,
    CrcDescription,
    CrcClass,
    CrcSuperClass,
    CrcResponsibility,
    CrcCollaborator,
    /// <summary>
    /// Added after CrcCollaborator; new members go at the end to keep earlier values.
    /// </summary>
    AttributeDescription,
    Field,
    // the parts the element auto-completion finds: a name with its description, the description, an enumeration member
    DescribedName,
    Description,
    AttributeEnumerationMember
}
