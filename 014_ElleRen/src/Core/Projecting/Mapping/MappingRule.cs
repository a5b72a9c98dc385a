using ElleRen.Core.Commands.Renaming;
using ElleRen.Core.DiagramItems.Fields;

namespace ElleRen.Core.Projecting.Mapping;

/// <summary>
/// One rule of a mapping definition: a field of an element of the from diagram mapped to a field
/// of an element of the to diagram, with its name change, condition, transformation and state.
/// </summary>
public class MappingRule
{
    public MappingRule()
    {
    }

    /// <summary>
    /// A copy of the rule for the same elements; with copyFields false its fields stay empty, so
    /// the copy maps another field of the element.
    /// </summary>
    public MappingRule(MappingRule rule, bool copyFields)
    {
        Name = rule.Name;
        Condition = rule.Condition;
        FromElement = rule.FromElement;
        ToElement = rule.ToElement;
        NameTransformation = rule.NameTransformation;
        TransformationFunction = rule.TransformationFunction;
        Note = rule.Note;
        if (copyFields)
        {
            FromField = rule.FromField;
            ToField = rule.ToField;
            MappingStatus = rule.MappingStatus;
        }
    }

    public string Name { get; set; }
    public MappingStatus MappingStatus { get; set; }
    public string Condition { get; set; }
    public IModelElement FromElement { get; set; }
    public BaseField FromField { get; set; }
    public NameTransformationType NameTransformation { get; set; }
    public IModelElement ToElement { get; set; }
    public BaseField ToField { get; set; }
    public string TransformationFunction { get; set; }
    public string Note { get; set; }

    /// <summary>
    /// The name that the name transformation makes of the from field's name; null when the to
    /// field keeps a name of its own (other name, custom modification).
    /// </summary>
    public string GetMappedName()
    {
        string name = FromField?.Name;
        switch (NameTransformation)
        {
            case NameTransformationType.SameName: return name;
            case NameTransformationType.ChangeToPascalCase: return RenamingUtils.AdjustName(name, NameAdjustmentType.PascalCase);
            case NameTransformationType.ChangeToCamelCase: return RenamingUtils.AdjustName(name, NameAdjustmentType.CamelCase);
            case NameTransformationType.ChangeToUnderscored: return RenamingUtils.AdjustName(name, NameAdjustmentType.AddUnderscores);
            case NameTransformationType.ChangeToSpaced: return RenamingUtils.AdjustName(name, NameAdjustmentType.SpacedWords);
            case NameTransformationType.ChangeToHypheneted: return RenamingUtils.AdjustName(name, NameAdjustmentType.AddHyphens);
            case NameTransformationType.CapitalizeFirstLetter: return RenamingUtils.AdjustName(name, NameAdjustmentType.CapitalizeFirst);
            case NameTransformationType.ChangeToLowerCase: return RenamingUtils.AdjustName(name, NameAdjustmentType.LowerCase);
            case NameTransformationType.ChangeToUpperCase: return RenamingUtils.AdjustName(name, NameAdjustmentType.UpperCase);
            case NameTransformationType.RemoveWhiteSpaces: return RenamingUtils.AdjustName(name, NameAdjustmentType.RemoveWhitespaces);
            default: return null;
        }
    }
}
