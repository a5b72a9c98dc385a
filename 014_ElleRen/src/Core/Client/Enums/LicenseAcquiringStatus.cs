/*
 * Outcomes of acquiring a license; Success is implicitly zero, so it is the default.
 */
namespace ElleRen.Core.Client.Enums
{
    public enum LicenseAcquiringStatus
    {
        Success,
        Failure,
        NoLicenseAvailable
    }
}
