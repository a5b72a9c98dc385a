/*
 * Describes a repository entry: identifiers, names, creating and changing users, and nullable
 * dates that may be absent; Path gives the item's location.
 */
using System;

namespace ThirdPartyRepositoryBrowser.Core
{
    public interface IRepositoryItem
    {
        string Id { get; }
        string Name { get; }
        string DisplayName { get; }
        string CreationUserName { get; }
        string CreationUserId { get; }
        string ChangeUserName { get; }
        string ChangeUserId { get; }
        DateTime? CreationDate { get; }
        DateTime? ChangeDate { get; }
        DateTime? LastAccessDate { get; }
        IRepositoryPath Path { get; }
    }
}
