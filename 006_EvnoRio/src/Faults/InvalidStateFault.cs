/*
 * Data-contract type that holds a free-text Details string, assigned once by its constructor.
 */
using System.Runtime.Serialization;

namespace EvnoRio.Faults
{
    [DataContract]
    public class InvalidStateFault
    {
        public string Details { get; set; }

        public InvalidStateFault(string details)
        {
            Details = details;
        }
    }
}
