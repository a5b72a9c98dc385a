/*
 * Carries an integer value for a property; SetTo stores it in the normalized request's Data.
 */
using System;
using System.Runtime.Serialization;
using EvnoRio.Model;

namespace EvnoRio.Requests;

[Serializable]
[DataContract]
public class IntDataRequest : DataRequest
{
    private int data;

    [DataMember]
    public int Data
    {
        get => data;
        set => data = value;
    }

    internal override void SetTo(NormalizedRequest changeRequest)
    {
        base.SetTo(changeRequest);
        // The int is boxed into the object-typed Data, so readers must unbox it as int.
        changeRequest.Data = data;
    }
}
