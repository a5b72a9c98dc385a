namespace EvnoRio.Service.Model
{
    /// <summary>
    /// This enumeration describes the status of acquiring a floating license
    /// </summary>
    public enum LicenseAcquiringStatus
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
        /// Indicates that no license is available
        /// </summary>
        NoLicenseAvailable,
    }
}
