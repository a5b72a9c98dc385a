/*
 * Data-contract fault payload that reports a chunk's size next to the largest size allowed. Both
 * values are integers set by the constructor.
 */
using System.Runtime.Serialization;

namespace EvnoRio.Faults
{
    [DataContract]
    public class TooBigChunkFault
    {
        [DataMember]
        public int ChunkSize { get; set; }

        [DataMember]
        public int MaximumChunkSize { get; set; }

        public TooBigChunkFault(int chunkSize, int maximumChunkSize)
        {
            ChunkSize = chunkSize;
            MaximumChunkSize = maximumChunkSize;
        }
    }
}
