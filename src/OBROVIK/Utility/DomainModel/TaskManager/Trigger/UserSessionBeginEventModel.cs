/*
 * Event payload identifying a user by integer id and name, serialized as userId and userName under
 * contract userSessionBeginEventModel.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.TaskManager.Trigger
{
    [DataContract( Name = "userSessionBeginEventModel" )]
    public class UserSessionBeginEventModel
    {
        /// <summary>
        ///     UserId
        /// </summary>
        [DataMember( Name = "userId" )]
        public int UserId { get; set; }
        /// <summary>
        ///     UserName
        /// </summary>
        [DataMember( Name = "userName" )]
        public string UserName { get; set; }
    }
}
