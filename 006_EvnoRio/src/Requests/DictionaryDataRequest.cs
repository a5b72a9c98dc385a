/*
 * Describes a change to a dictionary whose key and value are raw bytes. SetTo passes both on as
 * raw bytes, marks the result as a dictionary request, and flags whole-collection changes as
 * replaceable.
 */
using System;
using System.Runtime.Serialization;
using EvnoRio.Model;

namespace EvnoRio.Requests;

[Serializable]
[DataContract]
public class DictionaryDataRequest : DataRequest
{
    [DataMember]
    public string ListChangeType { get; set; }

    [DataMember]
    public byte[] Key { get; set; }

    [DataMember]
    public byte[] Data { get; set; }

    internal override void SetTo(NormalizedRequest changeRequest)
    {
        base.SetTo(changeRequest);
        changeRequest.ListChangeType = ListChangeType;
        changeRequest.RawKey = Key;
        changeRequest.RawData = Data;
        changeRequest.IsDictionaryRequest = true;
        // The match ignores case, so "Clear" and "CLEAR" both count. Any other value leaves the
        // flag unset, and a null ListChangeType throws here.
        switch (ListChangeType.ToLower())
        {
            case "clear" or "replace" or "setlist":
                changeRequest.IsReplaceableBySameTypeRequest = true;
                break;
        }
    }
}
