/*
 * Item set types for filtering, valued zero to four.
 */
namespace ElleRen.Forms.Filter
{
    public enum ItemSetType
    {
        ElementTypes = 0,
        Stereotypes = 1,
        Collaborations = 2,
        Persons = 3,
        TaggedValues = 4
    }
}
