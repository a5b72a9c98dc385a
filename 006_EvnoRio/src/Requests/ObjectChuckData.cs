/*
 * Serializable message that carries one byte-array chunk of an object, together with the object
 * id, a session id, an optional Guid version, and the offset, size, total count and last-chunk
 * flag that place the chunk in the transfer; every property is a DataMember, so
 * DataContractSerializer includes it.
 */
using System;
using System.Runtime.Serialization;

namespace EvnoRio.Requests
{
    [DataContract]
    public class ObjectChuckData
    {
        [DataMember]
        public string ObjectId { get; set; }

        [DataMember]
        public string DownloadingSessionId { get; set; }

        [DataMember]
        public Guid? Version { get; set; }

        [DataMember]
        public int ChunkOffset { get; set; }

        [DataMember]
        public int ChunkSize { get; set; }

        [DataMember]
        public int TotalChunks { get; set; }

        [DataMember]
        public byte[] ChunkData { get; set; }

        [DataMember]
        public bool IsLast { get; set; }
    }
}
