/*
 * Holds a serializable snapshot of a repository folder. The Folder constructor copies the folder's
 * id, name, description, audit fields and access rights into data-contract properties.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using EvnoRio.Repository;

namespace EvnoRio.Model;

[DataContract]
public class FolderDefinition : RepositoryItemDefinition
{
    public FolderDefinition()
    {
    }

    /// <summary>
    /// Copies the fields once; the definition does not track later changes to the folder.
    /// </summary>
    public FolderDefinition(Folder folder)
    {
        Id = folder.Id;
        Name = folder.Name;
        Description = folder.Description;
        CreationUser = folder.CreationUserId;
        CreationDate = folder.CreationDate;
        ChangeUser = folder.CreationUserId;
        ChangeDate = folder.ChangeDate;
        // Each right is wrapped in a new UserRightDefinition inside a fresh array, so later
        // changes to the folder's rights list do not reach this definition.
        Rights = folder.Rights.Select(x => new UserRightDefinition(x)).ToArray();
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

    [DataMember]
    public UserRightDefinition[] Rights { get; set; }
}
