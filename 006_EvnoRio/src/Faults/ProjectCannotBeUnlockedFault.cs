/*
 * Data-contract fault payload that carries the user and project identifiers of a failed unlock.
 * Both are data members set by the constructor.
 */
using System.Runtime.Serialization;

namespace EvnoRio.Faults
{
    [DataContract]
    public class ProjectCannotBeUnlockedFault
    {
        [DataMember]
        public string UserId { get; set; }

        [DataMember]
        public string ProjectId { get; set; }

        public ProjectCannotBeUnlockedFault(string projectId, string userId)
        {
            ProjectId = projectId;
            UserId = userId;
        }
    }
}
