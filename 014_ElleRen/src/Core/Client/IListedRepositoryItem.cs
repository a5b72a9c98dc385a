/*
 * Describes an entry in a repository listing: id, name, description, creating and changing users
 * and dates, path and user rights.
 */
using System;

namespace ElleRen.Core.Client
{
    public interface IListedRepositoryItem
    {
        String Id { get; set; }
        String Name { get; set; }
        String Description { get; set; }
        String CreationUser { get; set; }
        String ChangeUser { get; set; }
        DateTime CreationDate { get; set; }
        DateTime ChangeDate { get; set; }
        String Path { get; set; }
        UserRightDefinition[] UserRights { get; set; }
    }
}
