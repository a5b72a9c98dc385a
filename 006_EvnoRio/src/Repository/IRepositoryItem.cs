using System.Collections.Generic;

namespace EvnoRio.Repository
{
    /// <summary>
    /// Covers all types of folder items
    /// </summary>
    public interface IRepositoryItem
    {
        /// <summary>
        /// Name of the item
        /// </summary>
        string Name { get; set; }
        /// <summary>
        /// Deleted
        /// </summary>
        bool IsDeleted { get; set; }
        /// <summary>
        /// Parent
        /// </summary>
        Folder Parent { get; set; }
        /// <summary>
        /// Rights of item
        /// </summary>
        List<UserRight> Rights { get; }
        /// <summary>
        /// Adds rights to the rights list
        /// </summary>
        void AddRights(User user, Right[] rights);
        /// <summary>
        /// Removes rights from the rights list
        /// </summary>
        void RemoveRights(User user, Right[] rights);
        /// <summary>
        /// Adds user group rights to the rights list
        /// </summary>
        void AddRights(UserGroup group, Right[] rights);
        /// <summary>
        /// Removes user group rights from the rights list
        /// </summary>
        void RemoveRights(UserGroup group, Right[] rights);
    }


    /// <summary>
    /// Indicates what project type the repository is
    /// </summary>
    public enum ProjectType
    {
        /// <summary>
        /// Normal model project
        /// </summary>
        ModelProject,
        /// <summary>
        /// Management project
        /// </summary>
        ManagementProject,
        /// <summary>
        /// Common data repository
        /// </summary>
        CommonDataRepository
    }
}
