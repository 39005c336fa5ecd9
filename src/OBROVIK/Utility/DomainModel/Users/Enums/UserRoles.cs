/*
 * User roles, serialized as userRoles: Admin is 0, User 1, ReadOnly 2.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Users.Enums
{
    [DataContract(Name = "userRoles")]
    public enum UserRoles
    {
        [EnumMember]
        Admin,
        [EnumMember]
        User,
        [EnumMember]
        ReadOnly
    }
}
