/*
 * Data-contract fault payload that carries a project identifier and the identifier of the user who
 * holds its lock. Both are set by the constructor.
 */
using System.Runtime.Serialization;

namespace EvnoRio.Faults
{
    [DataContract]
    public class ProjectIsLockedFault
    {
        [DataMember]
        public string LockByUserId { get; set; }

        [DataMember]
        public string ProjectId { get; set; }

        public ProjectIsLockedFault(string projectId, string lockByUserId)
        {
            ProjectId = projectId;
            LockByUserId = lockByUserId;
        }
    }
}
