/*
 * Describes a change to a dictionary with string keys and raw byte values. SetTo marks the result
 * as a dictionary request.
 */
using System;
using System.Runtime.Serialization;
using EvnoRio.Model;

namespace EvnoRio.Requests;

[Serializable]
[DataContract]
public class StringKeyDictionaryDataRequest : DataRequest
{
    [DataMember]
    public string ListChangeType { get; set; }

    [DataMember]
    public string Key { get; set; }

    [DataMember]
    public byte[] Data { get; set; }

    internal override void SetTo(NormalizedRequest changeRequest)
    {
        base.SetTo(changeRequest);
        changeRequest.ListChangeType = ListChangeType;
        // The key goes into the typed Key, not RawKey, because it is already a string.
        changeRequest.Key = Key;
        changeRequest.RawData = Data;
        // Unlike the byte-keyed dictionary request, this does not set
        // IsReplaceableBySameTypeRequest for any change type.
        changeRequest.IsDictionaryRequest = true;
    }
}
