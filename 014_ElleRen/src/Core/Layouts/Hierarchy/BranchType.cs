/*
 * Lists how the branches of a hierarchy layout run; Standard is the default.
 */
namespace ElleRen.Core.Layouts.Hierarchy
{
    public enum BranchType
    {
        Standard,
        Perpendicular
    }
}
