/*
 * Data-contract fault payload that carries a project identifier and a user identifier. Both are
 * serialized as data members and set by the constructor.
 */
using System.Runtime.Serialization;

namespace EvnoRio.Faults
{
    [DataContract]
    public class InsufficientRightsFault
    {
        [DataMember]
        public string ProjectId { get; set; }

        [DataMember]
        public string UserId { get; set; }

        public InsufficientRightsFault(string projectId, string userId)
        {
            ProjectId = projectId;
            UserId = userId;
        }
    }
}
