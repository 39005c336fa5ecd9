/*
 * Identifies a user by login name or id; a nullable UserId keeps an omitted id distinct from 0.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Users
{
    [DataContract(Name = "isUserExistRequest")]
    public class IsUserExistRequest
    {
        [DataMember(Name = "userName")]
        public string UserName { get; set; }

        [DataMember(Name = "userId")]
        public int? UserId { get; set; }
    }
}
