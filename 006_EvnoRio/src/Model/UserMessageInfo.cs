/*
 * Sums up one user's messages as the user's id and name, when the last message was sent, and how
 * many there are.
 */
using System;
using System.Runtime.Serialization;

namespace EvnoRio.Model;

[DataContract]
public class UserMessageInfo
{
    [DataMember]
    public string UserId { get; set; }

    [DataMember]
    public string UserName { get; set; }

    [DataMember]
    public DateTime LastMessageSent { get; set; }

    [DataMember]
    public int MessageCount { get; set; }
}
