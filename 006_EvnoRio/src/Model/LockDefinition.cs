/*
 * Describes a lock on one object so that it can be serialized: who owns the lock, which object it
 * covers, when it was made and the timestamp until which it holds.
 */
using System;
using System.Runtime.Serialization;
using EvnoRio.Repository;

namespace EvnoRio.Model;

[DataContract]
public class LockDefinition
{
    [DataMember]
    public string OwnerUserId { get; set; }

    [DataMember]
    public string ObjectId { get; set; }

    [DataMember]
    public DateTime CreationDate { get; set; }

    [DataMember]
    public long ValidToTimestamp { get; set; }

    public LockDefinition()
    {
    }

    public LockDefinition(Lock @lock)
    {
        // A lock without an owner gives a null OwnerUserId instead of throwing.
        OwnerUserId = @lock.Owner?.Id;
        ObjectId = @lock.ObjectId;
        CreationDate = @lock.CreationDate;
        ValidToTimestamp = @lock.ValidToTimestamp;
    }
}
