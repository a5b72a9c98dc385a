/*
 * Flattens any DataRequest into one common shape. The constructor only records the source request.
 * The source's SetTo then fills the shared header fields and the payload for its kind: a typed
 * value in Data or Key, raw bytes in RawData or RawKey, and the list change type and index. SetTo
 * also sets two flags. IsDictionaryRequest marks dictionary requests, and
 * IsReplaceableBySameTypeRequest marks list changes that replace everything.
 * AdditionalGroupingProperty derives from the second flag.
 */
using System;
using System.ServiceModel;
using EvnoRio.Requests;

namespace EvnoRio.Model;

[MessageContract]
public class NormalizedRequest
{
    private long timestamp;
    private string sender;
    private DateTime creationDate;
    private string projectId;
    private string userId;
    private string objectId;
    private string propertyName;
    /// <summary>
    /// Byte payloads from the byte-array request kinds land here, while typed values such as an
    /// int, a string or a PointF go into data.
    /// </summary>
    private byte[] rawData;
    private object data;
    /// <summary>
    /// Byte keys come from DictionaryDataRequest; string keys from StringKeyDictionaryDataRequest
    /// go into key instead.
    /// </summary>
    private byte[] rawKey;
    private object key;
    private string listChangeType;
    private int index;

    private DataRequest originalRequest;

    public long Timestamp
    {
        get => timestamp;
        set => timestamp = value;
    }

    public string Sender
    {
        get => sender;
        set => sender = value;
    }

    public DateTime CreationDate
    {
        get => creationDate;
        set => creationDate = value;
    }

    public string ProjectId
    {
        get => projectId;
        set => projectId = value;
    }

    public string UserId
    {
        get => userId;
        set => userId = value;
    }

    public string ObjectId
    {
        get => objectId;
        set => objectId = value;
    }

    public string PropertyName
    {
        get => propertyName;
        set => propertyName = value;
    }

    public byte[] RawData
    {
        get => rawData;
        set => rawData = value;
    }

    public object Data
    {
        get => data;
        set => data = value;
    }

    public byte[] RawKey
    {
        get => rawKey;
        set => rawKey = value;
    }

    public object Key
    {
        get => key;
        set => key = value;
    }

    public string ListChangeType
    {
        get => listChangeType;
        set => listChangeType = value;
    }

    public int Index
    {
        get => index;
        set => index = value;
    }

    public DataRequest OriginalRequest
    {
        get => originalRequest;
        set => originalRequest = value;
    }

    /// <summary>
    /// Set to true by the dictionary request kinds in their SetTo.
    /// </summary>
    public bool IsDictionaryRequest { get; internal set; }

    /// <summary>
    /// Copied from the source request's CommitAfter by DataRequest.SetTo.
    /// </summary>
    public bool Commit { get; internal set; }

    /// <summary>
    /// The list and byte-keyed dictionary requests set this for clear, replace and setlist changes.
    /// </summary>
    public bool IsReplaceableBySameTypeRequest { get; set; }

    /// <summary>
    /// Replaceable requests all give 0 and the others give their own timestamp. For example, two
    /// replaceable requests with timestamps 5 and 9 both give 0, so any key built from this value
    /// matches. Two ordinary requests give 5 and 9 and stay apart.
    /// </summary>
    public long AdditionalGroupingProperty => IsReplaceableBySameTypeRequest ? 0 : timestamp;

    /// <summary>
    /// Stores only the source. Every other property keeps its default until the source's SetTo is
    /// called on this instance.
    /// </summary>
    public NormalizedRequest(DataRequest originalRequest)
    {
        this.originalRequest = originalRequest;
    }

    public override string ToString()
    {
        // Uses the typed data only, so requests that carry only RawData show nothing after "= ".
        return timestamp + " : " + PropertyName + " = " + data;
    }
}
