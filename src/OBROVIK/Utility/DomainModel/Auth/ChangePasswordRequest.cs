/*
 * Request body carrying a login plus current and new password strings. These are plain strings
 * with no checks of their own.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Auth
{
    [DataContract(Name = "changePasswordRequest")]
    public class ChangePasswordRequest
    {
        [DataMember(Name = "login")]
        public string Login { get; set; }
        [DataMember(Name = "currentPassword")]
        public string CurrentPassword { get; set; }
        [DataMember(Name = "newPassword")]
        public string NewPassword { get; set; }
    }
}
