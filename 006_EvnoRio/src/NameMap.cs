/*
 * Pairs a name with an integer code, and both properties are serialized as data contract members.
 */
using System.Runtime.Serialization;

namespace EvnoRio
{
    [Serializable, DataContract]
    public class NameMap
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public int Code { get; set; }

        public NameMap(string name, int code)
        {
            Name = name;
            Code = code;
        }
    }
}
