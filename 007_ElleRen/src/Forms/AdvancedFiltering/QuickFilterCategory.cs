/*
 * Quick filter categories; the same members, in the same order, as Filters.ItemSetType.
 */
namespace ElleRen.Forms.AdvancedFiltering;

public enum QuickFilterCategory
{
    ElementTypes,
    Stereotypes,
    Collaborations,
    Persons,
    TaggedValues
}
