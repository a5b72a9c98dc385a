/*
 * Flattens a UserRight into a serializable data contract holding the user's and group's ids and
 * display names, plus its rights.
 */
using EvnoRio.Repository;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace EvnoRio.Model
{
    [DataContract]
    public class UserRightDefinition
    {
        public UserRightDefinition()
        {

        }

        /// <summary>
        /// A missing User or Group leaves its id and name null instead of failing. The rights go
        /// into a new list, so adding or removing entries here does not change the source
        /// UserRight's collection.
        /// </summary>
        public UserRightDefinition(UserRight userRight)
        {
            UserId = userRight.User?.Id;
            GroupId = userRight.Group?.Id;
            UserName = userRight.User?.Login;
            GroupName = userRight.Group?.Name;
            UserRights = new List<Right>(userRight.Rights);
        }

        [DataMember]
        public string GroupId { get; set; }

        [DataMember]
        public string UserId { get; set; }
        
        [DataMember]
        public string GroupName { get; set; }
        
        [DataMember]
        public string UserName { get; set; }
        
        [DataMember]
        public List<Right> UserRights { get; set; } = new List<Right>();
    }
}
