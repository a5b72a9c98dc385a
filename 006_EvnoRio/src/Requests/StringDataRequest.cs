/*
 * Carries a string value for a property; SetTo places it in the normalized request's Data.
 */
using System;
using System.Runtime.Serialization;
using EvnoRio.Model;

namespace EvnoRio.Requests;

[Serializable]
[DataContract]
public class StringDataRequest : DataRequest
{
    private string data;

    [DataMember]
    public string Data
    {
        get => data;
        set => data = value;
    }

    internal override void SetTo(NormalizedRequest changeRequest)
    {
        base.SetTo(changeRequest);
        // A null string passes through as null Data.
        changeRequest.Data = data;
    }
}
