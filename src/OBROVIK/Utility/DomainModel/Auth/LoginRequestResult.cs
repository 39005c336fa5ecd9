/*
 * Reply to a login attempt, where Result gives the outcome. The IsFirstLogin property is
 * serialized as firstLogin, so the wire key differs from the property name.
 */
using OBROVIK.Utility.DomainModel.Auth.Enums;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Auth
{
    [DataContract(Name = "loginRequestResult")]
    public class LoginRequestResult
    {
        [DataMember(Name = "login")]
        public string Login { get; set; }

        [DataMember(Name = "result")]
        public UILoginResult Result { get; set; }

        [DataMember(Name = "firstLogin")]
        public bool IsFirstLogin { get; set; }

        [DataMember(Name = "error")]
        public string Error { get; set; }
    }
}
