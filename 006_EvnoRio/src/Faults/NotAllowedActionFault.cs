/*
 * Data-contract fault payload that names the refused ActionType and the user identifier. Both are
 * data members set by the constructor.
 */
using System.Runtime.Serialization;

namespace EvnoRio.Faults
{
    [DataContract]
    public class NotAllowedActionFault
    {
        [DataMember]
        public ActionType Action { get; set; }
        
        [DataMember]
        public string UserId { get; set; }

        public NotAllowedActionFault(ActionType action, string userId)
        {
            Action = action;
            UserId = userId;
        }
    }
}
