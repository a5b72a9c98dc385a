/*
 * Lifecycle of a version. Values start at one, so a default zero matches no member.
 */
namespace ElleRen.Core.Projecting.Versioning
{
    public enum VersionStatus
    {
        Draft = 1,
        Completed,
        Approved,
        Cancelled
    }
}
