/*
 * Carries an integer rectangle as four members, X, Y, Width and Height. SetTo rebuilds them into a
 * System.Drawing.Rectangle and stores it in the normalized request's Data.
 */
using System;
using System.Runtime.Serialization;
using EvnoRio.Model;

namespace EvnoRio.Requests;

using System.Drawing;

[Serializable]
[DataContract]
public class RectangleDataRequest : DataRequest
{
    [DataMember]
    public int X { get; set; }

    [DataMember]
    public int Y { get; set; }

    [DataMember]
    public int Width { get; set; }

    [DataMember]
    public int Height { get; set; }

    internal override void SetTo(NormalizedRequest changeRequest)
    {
        base.SetTo(changeRequest);
        // Width and Height are passed on unchecked, so negative values reach the Rectangle as
        // given.
        changeRequest.Data = new Rectangle(X, Y, Width, Height);
    }
}
