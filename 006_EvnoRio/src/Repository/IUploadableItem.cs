using System;

namespace EvnoRio.Repository
{
    /// <summary>
    /// UploadingStartDate is nullable so an item with no upload in progress can carry no start date
    /// alongside its session id.
    /// </summary>
    public interface IUploadableItem
    {
        /// <summary>
        /// Start date of uploading
        /// </summary>
        DateTime? UploadingStartDate { get; set; }
        /// <summary>
        /// Uploading session id
        /// </summary>
        string UploadingSession { get; set; }
    }
}
