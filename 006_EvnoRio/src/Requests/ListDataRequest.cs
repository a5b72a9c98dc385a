/*
 * Describes a change to a list: the kind of change, a position and a raw byte payload. SetTo
 * passes them on and flags whole-list changes as replaceable by a later request of the same kind.
 */
using System;
using System.Runtime.Serialization;
using EvnoRio.Model;

namespace EvnoRio.Requests;

[Serializable]
[DataContract]
public class ListDataRequest : DataRequest
{
    [DataMember]
    public string ListChangeType { get; set; }

    [DataMember]
    public int Index { get; set; }

    [DataMember]
    public byte[] Data { get; set; }

    internal override void SetTo(NormalizedRequest changeRequest)
    {
        base.SetTo(changeRequest);
        changeRequest.ListChangeType = ListChangeType;
        // Copied as is; this code does not check the index against any list size.
        changeRequest.Index = Index;
        changeRequest.RawData = Data;
        // The match ignores case; other change types, such as single-item edits, leave the flag
        // unset, and a null ListChangeType throws here.
        switch (ListChangeType.ToLower())
        {
            case "clear" or "replace" or "setlist":
                changeRequest.IsReplaceableBySameTypeRequest = true;
                break;
        }
    }
}
