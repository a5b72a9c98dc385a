/*
 * A request with a header and no payload. The copy constructor takes the header of another
 * request, which turns that request into one that changes nothing.
 */
using System;
using System.Runtime.Serialization;
using EvnoRio.Model;

namespace EvnoRio.Requests;

[Serializable]
[DataContract]
public class EmptyDataRequest : DataRequest
{
    public EmptyDataRequest()
    {
    }

    /// <summary>
    /// Copies every header field except PropertyName, which is blanked to an empty string.
    /// </summary>
    public EmptyDataRequest(DataRequest request)
    {
        CommitAfter = request.CommitAfter;
        ObjectId = request.ObjectId;
        OrderIndex = request.OrderIndex;
        PreviousTimestamp = request.PreviousTimestamp;
        ProjectId = request.ProjectId;
        PropertyName = "";
        Sender = request.Sender;
        Timestamp = request.Timestamp;
    }

    /// <summary>
    /// Adds nothing beyond the shared header, so Data, RawData, Key and RawKey stay null.
    /// </summary>
    internal override void SetTo(NormalizedRequest changeRequest)
    {
        base.SetTo(changeRequest);
    }
}
