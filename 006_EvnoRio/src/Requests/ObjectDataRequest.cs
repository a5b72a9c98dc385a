/*
 * Carries an arbitrary value as raw bytes for a property.
 */
using System;
using System.Runtime.Serialization;
using EvnoRio.Model;

namespace EvnoRio.Requests;

[Serializable]
[DataContract]
public class ObjectDataRequest : DataRequest
{
    [DataMember]
    public byte[] Data { get; set; }

    internal override void SetTo(NormalizedRequest changeRequest)
    {
        base.SetTo(changeRequest);
        // Only RawData is filled, so the typed Data stays null.
        changeRequest.RawData = Data;
    }
}
