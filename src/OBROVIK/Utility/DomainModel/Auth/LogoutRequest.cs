/*
 * Single-field contract naming the login, serialized as login.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Auth
{
    [DataContract(Name = "logoutRequest")]
    public class LogoutRequest
    {
        [DataMember(Name = "login")]
        public string Login { get; set; }
    }
}
