/*
 * Data-contract fault payload that carries the user and project identifiers and an active-session
 * count, all serialized as data members.
 */
using System.Runtime.Serialization;

namespace EvnoRio.Faults
{
    [DataContract]
    public class ProjectCannotBeLockedFault
    {
        [DataMember]
        public string UserId { get; set; }

        [DataMember]
        public string ProjectId { get; set; }

        [DataMember]
        public int ActiveSessions { get; set; }

        /// <summary>
        /// Callers that pass only the project and user get an ActiveSessions value of 0. The
        /// constructor takes the project first, unlike the order in which the properties are
        /// declared.
        /// </summary>
        public ProjectCannotBeLockedFault(string projectId, string userId, int activeSessions = 0)
        {
            ProjectId = projectId;
            UserId =userId;
            ActiveSessions = activeSessions;
        }
    }
}
