namespace EvnoRio.Service.Model
{
    /// <summary>
    /// This enumeration describes the status of releasing a floating license
    /// </summary>
    public enum LicenseReleasingStatus
    {
        /// <summary>
        /// Indicates a success
        /// </summary>
        Success,
        /// <summary>
        /// Indicates a failure
        /// </summary>
        Failure,
        /// <summary>
        /// Indicates an invalid license key
        /// </summary>
        InvalidLicenseKey,
    }
}
