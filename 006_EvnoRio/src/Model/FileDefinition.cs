/*
 * Holds a serializable snapshot of one repository file. The FileReference constructor copies the
 * file's identity, description, creation and change audit fields, and access rights into plain
 * properties. These properties can then travel through a data contract.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using EvnoRio.Repository;

namespace EvnoRio.Model;

[DataContract]
public class FileDefinition : RepositoryItemDefinition
{
    /// <summary>
    /// Leaves every property at its default, for callers that fill the properties one by one.
    /// </summary>
    public FileDefinition()
    {
    }

    public FileDefinition(FileReference file)
    {
        CreationUser = file.CreationUserId;
        CreationDate = file.CreationDate;
        ChangeDate = file.ChangeDate;
        ChangeUser = file.ChangeUserId;
        Description = file.Description;
        Id = file.Id;
        Name = file.Name;
        // Each right is wrapped in a new UserRightDefinition, and ToArray builds a fresh array, so
        // adding or removing rights on the file later does not change this snapshot.
        Rights = file.Rights.Select(x => new UserRightDefinition(x)).ToArray();
    }

    [DataMember]
    public string CreationUser { get; set; }

    [DataMember]
    public DateTime CreationDate { get; set; }

    [DataMember]
    public string ChangeUser { get; set; }

    [DataMember]
    public DateTime ChangeDate { get; set; }

    [DataMember]
    public string Description { get; set; }

    /// <summary>
    /// Neither constructor assigns FileName or Path, and their setters are private, so only
    /// deserialization gives them a value.
    /// </summary>
    [DataMember]
    public string FileName { get; private set; }

    [DataMember]
    public string Id { get; set; }

    [DataMember]
    public string Name { get; set; }

    [DataMember]
    public string Path { get; private set; }

    [DataMember]
    public UserRightDefinition[] Rights { get; set; }
}
