/*
 * Sort order for project tree items: custom, by name, by creation date or by type.
 */
namespace ElleRen.ProjectTreeCreation;

public enum ProjectTreeOrderType
{
    CustomOrder,
    ByName,
    ByCreationDate,
    ByType
}
