/*
 * Organisational chart role kinds. Custom is 0, so it is the default.
 */
namespace ElleRen.Core.DiagramItems.OrganizationalChart
{
    public enum OrgRoleType
    {
        Custom,
        Person,
        Organization
    }
}
