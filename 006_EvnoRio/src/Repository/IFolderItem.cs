using System;
using System.Xml;

namespace EvnoRio.Repository
{
    /// <summary>
    /// A folder item exposes its own id and audit stamps on top of IRepositoryItem, and can write
    /// itself to XML and produce a detached copy.
    /// </summary>
    public interface IFolderItem : IRepositoryItem
    {
        /// <summary>
        /// Ident
        /// </summary>
        string Id { get; set; }
        /// <summary>
        /// Date created
        /// </summary>
        DateTime CreationDate { get; set; }
        /// <summary>
        /// Date changed
        /// </summary>
        DateTime ChangeDate { get; set; }
        /// <summary>
        /// User Id created
        /// </summary>
        string CreationUserId { get; set; }
        /// <summary>
        /// User changed
        /// </summary>
        string ChangeUserId { get; set; }
        /// <summary>
        /// Tries to get a folder with a user
        /// </summary>
        Folder TryGetFolder(User user, ServerRepository repository);
        /// <summary>
        /// Saves the item
        /// </summary>
        void Save(XmlTextWriter writer);
        /// <summary>
        /// Gets a copy without the item which contains it
        /// </summary>
        IFolderItem GetCopy();
    }
}
