/*
 * Item set categories; the same members, in the same order, as
 * AdvancedFiltering.QuickFilterCategory.
 */
namespace ElleRen.Forms.Filters;

public enum ItemSetType
{
    ElementTypes,
    Stereotypes,
    Collaborations,
    Persons,
    TaggedValues
}
