/*
 * Holds a serializable copy of a user group: its id, name, description and audit fields. The
 * UserGroup constructor copies these seven values and nothing else, so membership and rights are
 * not included.
 */
using System;
using System.Runtime.Serialization;
using EvnoRio.Repository;

namespace EvnoRio.Model;

[DataContract]
public class UserGroupDefinition
{
    [DataMember]
    public string Id { get; set; }

    [DataMember]
    public string Name { get; set; }

    [DataMember]
    public string Description { get; set; }

    [DataMember]
    public string CreationUserId { get; set; }

    [DataMember]
    public DateTime CreationDate { get; set; }

    [DataMember]
    public string ChangeUserId { get; set; }

    [DataMember]
    public DateTime ChangeDate { get; set; }

    public UserGroupDefinition()
    {
    }

    public UserGroupDefinition(UserGroup group)
    {
        Id = group.Id;
        Name = group.Name;
        Description = group.Description;
        CreationDate = group.CreationDate;
        CreationUserId = group.CreationUserId;
        ChangeDate = group.ChangeDate;
        ChangeUserId = group.ChangeUserId;
    }
}
