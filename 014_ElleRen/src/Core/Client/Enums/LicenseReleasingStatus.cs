/*
 * Outcomes of releasing a license; Success is implicitly zero, so it is the default.
 */
namespace ElleRen.Core.Client.Enums
{
    public enum LicenseReleasingStatus
    {
        Success,
        Failure,
        InvalidLicenseKey
    }
}
