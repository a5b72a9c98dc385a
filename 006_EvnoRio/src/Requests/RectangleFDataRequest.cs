/*
 * Carries a float rectangle as four members, X, Y, Width and Height. SetTo rebuilds them into a
 * System.Drawing.RectangleF and stores it in the normalized request's Data.
 */
using System;
using System.Runtime.Serialization;
using EvnoRio.Model;

namespace EvnoRio.Requests;

using System.Drawing;

[Serializable]
[DataContract]
public class RectangleFDataRequest : DataRequest
{
    [DataMember]
    public float X { get; set; }

    [DataMember]
    public float Y { get; set; }

    [DataMember]
    public float Width { get; set; }

    [DataMember]
    public float Height { get; set; }

    internal override void SetTo(NormalizedRequest changeRequest)
    {
        base.SetTo(changeRequest);
        // The RectangleF struct is boxed into Data, so readers must unbox it as RectangleF.
        changeRequest.Data = new RectangleF(X, Y, Width, Height);
    }
}
