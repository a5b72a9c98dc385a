/*
 * Holds a serializable snapshot of a solution. The Solution constructor copies the id, name,
 * description, audit fields and rights, and flattens the root folder to its id and name so that
 * the folder object itself is not serialized.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using EvnoRio.Repository;

namespace EvnoRio.Model;

[DataContract]
public class SolutionDefinition : RepositoryItemDefinition
{
    public SolutionDefinition()
    {
    }

    /// <summary>
    /// The solution must have a RootFolder, because its Id and Name are read without a null check.
    /// </summary>
    public SolutionDefinition(Solution solution)
    {
        Id = solution.Id;
        Name = solution.Name;
        Description = solution.Description;
        CreationUser = solution.CreationUserId;
        CreationDate = solution.CreationDate;
        ChangeUser = solution.CreationUserId;
        ChangeDate = solution.ChangeDate;
        RootFolderId = solution.RootFolder.Id;
        RootFolderName = solution.RootFolder.Name;
        // Each right is wrapped in a new UserRightDefinition inside a fresh array, so later
        // changes to the solution's rights are not reflected.
        Rights = solution.Rights.Select(x => new UserRightDefinition(x)).ToArray();
    }

    [DataMember]
    public string Id { get; set; }

    [DataMember]
    public string Name { get; set; }

    [DataMember]
    public string Description { get; set; }

    [DataMember]
    public string CreationUser { get; set; }

    [DataMember]
    public DateTime CreationDate { get; set; }

    [DataMember]
    public string ChangeUser { get; set; }

    [DataMember]
    public DateTime ChangeDate { get; set; }

    /// <summary>
    /// Only the root folder's id and name are kept; fetching the folder's contents needs a separate
    /// lookup by this id.
    /// </summary>
    [DataMember]
    public string RootFolderId { get; set; }

    [DataMember]
    public string RootFolderName { get; set; }

    [DataMember]
    public UserRightDefinition[] Rights { get; set; }
}
