/*
 * Holds a serializable copy of a user account. The User constructor copies the identity, license
 * id, login, stored password hash, lock-out state, audit and last-login dates, and the list of
 * allowed actions.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using EvnoRio.Repository;

namespace EvnoRio.Model;

[DataContract]
public class UserDefinition
{
    [DataMember]
    public string Id { get; set; }

    [DataMember]
    public string LicenseId { get; set; }

    [DataMember]
    public string Name { get; set; }

    [DataMember]
    public string Description { get; set; }

    [DataMember]
    public string Login { get; set; }

    /// <summary>
    /// Copied unchanged from the User and marked DataMember, so it becomes part of the serialized
    /// form.
    /// </summary>
    [DataMember]
    public string PasswordHash { get; set; }

    /// <summary>
    /// Copied as is from the user's IsLockedOut.
    /// </summary>
    [DataMember]
    public bool IsLockedOut { get; set; }

    [DataMember]
    public string CreationUserId { get; set; }

    [DataMember]
    public DateTime CreationDate { get; set; }

    [DataMember]
    public string ChangeUserId { get; set; }

    [DataMember]
    public DateTime ChangeDate { get; set; }

    [DataMember]
    public DateTime LastLoginDate { get; set; }

    [DataMember]
    public List<ActionType> AllowedActions { get; set; }

    public UserDefinition()
    {
    }

    /// <summary>
    /// Copies each scalar field once, so later edits to the user are not seen here.
    /// </summary>
    public UserDefinition(User user)
    {
        LicenseId = user.LicenseId;
        Id = user.Id;
        Name = user.Name;
        Description = user.Description;
        IsLockedOut = user.IsLockedOut;
        Login = user.Login;
        PasswordHash = user.PasswordHash;
        CreationDate = user.CreationDate;
        CreationUserId = user.CreationUserId;
        ChangeDate = user.ChangeDate;
        ChangeUserId = user.ChangeUserId;
        LastLoginDate = user.LastLoginDate;
        // A null action list on the user stays null here instead of becoming an empty list.
        if (user.AllowedActions != null)
        {
            // Copies the list, so adding to or removing from either list later leaves the other
            // unchanged.
            AllowedActions = new List<ActionType>(user.AllowedActions);
        }
    }
}
