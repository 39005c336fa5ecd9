/*
 * Each member is an EnumMember without a Value, so it serializes under its own name, for example
 * USER_NOT_FOUND.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Auth.Enums
{
    [DataContract(Name = "resetResult")]
    public enum ResetPasswordResult
    {
        [EnumMember] FAIL,
        [EnumMember] SUCCESS,
        [EnumMember] USER_NOT_FOUND,
        [EnumMember] SMTP_ERROR,
        [EnumMember] PASSWORD_EXPIRED
    }
}
