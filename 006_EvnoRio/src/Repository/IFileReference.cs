using System;

namespace EvnoRio.Repository
{
    /// <summary>
    /// File reference
    /// </summary>
    public interface IFileReference : IRepositoryItem, IUploadableItem
    {        /// <summary>
        /// Id of file
        /// </summary>
        string Id { get; set; }     
        /// <summary>
        /// Description of file
        /// </summary>
        string Description { get; set; }
        /// <summary>
        /// Creation and change stamps are paired as user id plus date, matching the same four
        /// members on IFolderItem.
        /// </summary>
        string CreationUserId { get; set; }
        DateTime CreationDate { get; set; }
        string ChangeUserId { get; set; }
        DateTime ChangeDate { get; set; }
        /// <summary>
        /// Version is a Guid, so versions are compared for identity only and carry no order between
        /// them.
        /// </summary>
        Guid Version { get; set; }
    }
}
