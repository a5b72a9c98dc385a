/*
 * Field properties that fields can be sorted by, numbered 0 to 5.
 */
namespace ElleRen.Core.Commands.FieldProcessing
{
    public enum SortByFieldType
    {
        Name = 0,
        Type = 1,
        Value = 2,
        Visibility = 3,
        Nullability = 4,
        Keys = 5,
    }
}
