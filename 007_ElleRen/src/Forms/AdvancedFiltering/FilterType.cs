/*
 * What an advanced filter matches on, including a tagged value's tag or value.
 */
namespace ElleRen.Forms.AdvancedFiltering;

public enum FilterType
{
    None,
    Name,
    Type,
    Stereotype,
    Collaboration,
    TaggedValueTag,
    TaggedValueValue,
    Other
}
