/*
 * Serves as the abstract base for the change requests that describe setting a property of an
 * object in a project. Each request carries a shared header of timestamps, order index, sender,
 * project, object, property name and a commit flag. The KnownType list lets a data-contract
 * serializer carry any of the subclasses as this base type. SetTo copies part of the header into a
 * NormalizedRequest, and each subclass overrides it, calls the base first and then adds its own
 * payload.
 */
using System;
using System.Runtime.Serialization;
using EvnoRio.Model;

namespace EvnoRio.Requests;

[Serializable]
[DataContract]
[KnownType(typeof(DictionaryDataRequest))]
[KnownType(typeof(IntDataRequest))]
[KnownType(typeof(ListDataRequest))]
[KnownType(typeof(ObjectDataRequest))]
[KnownType(typeof(PointFDataRequest))]
[KnownType(typeof(RectangleDataRequest))]
[KnownType(typeof(RectangleFDataRequest))]
[KnownType(typeof(StringDataRequest))]
[KnownType(typeof(StringKeyDictionaryDataRequest))]
[KnownType(typeof(EmptyDataRequest))]
public abstract class DataRequest
{
    /// <summary>
    /// The public properties read and write these fields directly with no checks.
    /// </summary>
    private long timestamp;
    private int orderIndex;
    private string sender;
    private long previousTimestamp;
    private string projectId;
    private string objectId;
    private string propertyName;
    private bool commitAfter;

    [DataMember]
    public long Timestamp
    {
        get => timestamp;
        set => timestamp = value;
    }

    [DataMember]
    public int OrderIndex
    {
        get => orderIndex;
        set => orderIndex = value;
    }

    [DataMember]
    public string Sender
    {
        get => sender;
        set => sender = value;
    }

    [DataMember]
    public long PreviousTimestamp
    {
        get => previousTimestamp;
        set => previousTimestamp = value;
    }

    [DataMember]
    public string ProjectId
    {
        get => projectId;
        set => projectId = value;
    }

    [DataMember]
    public string ObjectId
    {
        get => objectId;
        set => objectId = value;
    }

    [DataMember]
    public string PropertyName
    {
        get => propertyName;
        set => propertyName = value;
    }

    [DataMember]
    public bool CommitAfter
    {
        get => commitAfter;
        set => commitAfter = value;
    }

    /// <summary>
    /// Copies the timestamp, sender, project, object, property name and commit flag. OrderIndex and
    /// PreviousTimestamp are not copied, so a NormalizedRequest reaches them only through
    /// OriginalRequest.
    /// </summary>
    internal virtual void SetTo(NormalizedRequest changeRequest)
    {
        changeRequest.Timestamp = Timestamp;
        changeRequest.Sender = sender;
        changeRequest.ProjectId = ProjectId;
        changeRequest.ObjectId = ObjectId;
        changeRequest.PropertyName = PropertyName;
        // The request's CommitAfter becomes the normalized Commit flag.
        changeRequest.Commit = commitAfter;
    }
}
