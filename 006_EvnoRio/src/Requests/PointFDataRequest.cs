/*
 * Carries a float point for a property as separate X and Y members; SetTo rebuilds it as a
 * System.Drawing.PointF.
 */
using System;
using System.Runtime.Serialization;
using EvnoRio.Model;

namespace EvnoRio.Requests;

using System.Drawing;

[Serializable]
[DataContract]
public class PointFDataRequest : DataRequest
{
    [DataMember]
    public float X { get; set; }

    [DataMember]
    public float Y { get; set; }

    internal override void SetTo(NormalizedRequest changeRequest)
    {
        base.SetTo(changeRequest);
        // The PointF struct is boxed into Data.
        changeRequest.Data = new PointF(X, Y);
    }
}
