/*
 * Pairs a Guid value, kept as text rather than System.Guid, with the new password.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Auth
{
    [DataContract(Name = "resetPasswordRequest")]
    public class ResetPasswordRequest
    {
        [DataMember(Name = "guid")]
        public string Guid { get; set; }
        [DataMember(Name = "newPassword")]
        public string NewPassword { get; set; }
    }
}
