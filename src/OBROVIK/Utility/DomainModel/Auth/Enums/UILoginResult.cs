/*
 * Outcome codes for a login attempt, serialized by member name. SUCCESS is 0 and therefore the
 * default value, and UnknownDomainUserRole is the only mixed-case name.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Auth.Enums
{
    [DataContract(Name = "loginRequest")]
    public enum UILoginResult
    {
        [EnumMember] SUCCESS,
        [EnumMember] FAILED,
        [EnumMember] LOCKED,
        [EnumMember] FIRSTLOGIN,
        [EnumMember] EXPIREDPASSWORD,
        [EnumMember] CONSECUTIVEREQUESTSLIMITREACHED,
        [EnumMember] PASSWORDPOLICYWASMODIFIED,
        [EnumMember] PASSWORDPOLICYNOTSATISFIED,
        [EnumMember] UnknownDomainUserRole
    }
}
