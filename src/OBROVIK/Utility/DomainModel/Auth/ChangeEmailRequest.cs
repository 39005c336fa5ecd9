/*
 * Carries a login and an email address for that account, serialized under the keys login and
 * email.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Auth
{
    [DataContract(Name = "changeEmailRequest")]
    public class ChangeEmailRequest
    {
        [DataMember(Name = "login")]
        public string Login { get; set; }
        [DataMember(Name = "email")]
        public string Email { get; set; }
    }
}
