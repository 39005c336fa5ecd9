/*
 * Login form data: a domain name, credentials, a new password and a remember-me flag. Unset
 * strings are null and RememberMe defaults to false.
 */
using OBROVIK.Utility.DomainModel.Auth.Enums;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Auth
{
    [DataContract(Name = "loginRequest")]
    public class LoginRequest
    {
        [DataMember(Name = "domainName")]
        public string DomainName { get; set; }
        [DataMember(Name = "login")]
        public string Login { get; set; }
        [DataMember(Name = "password")]
        public string Password { get; set; }
        [DataMember(Name = "newPassword")]
        public string NewPassword { get; set; }
        [DataMember(Name = "rememberMe")]
        public bool RememberMe { get; set; }
    }
}
