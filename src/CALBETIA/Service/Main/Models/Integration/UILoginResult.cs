/*
 * Login outcomes with no explicit values, so the members number 0 to 7 in the order shown. The
 * data contract serializes them by name, not by number.
 */
using System.Runtime.Serialization;

namespace CALBETIA.Service.Main.Models.Integration
{
    [DataContract(Name = "uiLoginResult")]
    public enum UILoginResult
    {
        [EnumMember] SUCCESS,
        [EnumMember] FAILED,
        [EnumMember] LOCKED,
        [EnumMember] FIRSTLOGIN,
        [EnumMember] EXPIREDPASSWORD,
        [EnumMember] CONSECUTIVEREQUESTSLIMITREACHED,
        [EnumMember] PASSWORDPOLICYWASMODIFIED,
        [EnumMember] PASSWORDPOLICYNOTSATISFIED
    }
}
