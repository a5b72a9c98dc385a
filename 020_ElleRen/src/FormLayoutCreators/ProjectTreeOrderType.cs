/*
 * Ways the items of a project tree can be ordered.
 */
namespace ElleRen.FormLayoutCreators
{
    public enum ProjectTreeOrderType
    {
        CustomOrder,
        ByName,
        ByCreationDate,
        ByType
    }
}
