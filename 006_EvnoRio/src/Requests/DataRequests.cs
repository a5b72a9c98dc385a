/*
 * Wraps a list of DataRequest objects of mixed kinds so that they travel as one data-contract
 * message.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace EvnoRio.Requests;

[Serializable]
[DataContract]
public class DataRequests
{
    private List<DataRequest> requests;

    [DataMember]
    public List<DataRequest> Requests
    {
        get => requests;
        set => requests = value;
    }
}
