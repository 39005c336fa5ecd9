/*
 * Describes one simple login key, checked by data annotations: its icon, an optional name, the
 * authentication mode, and the login credentials it signs in with.
 */
namespace OBROVIK.Utility.DomainModel.DeviceUsersManagement.SimpleLoginKeys
{
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;

    [DataContract(Name = "simpleLoginValue")]
    public class SimpleLoginValue
    {
        /// <summary>
        /// A const is static and is never serialized in any case. Each new instance starts with Id
        /// set to this value.
        /// </summary>
        [IgnoreDataMember]
        public const int AutoId = -1;

        [DataMember(Name = "id")]
        [Required]
        public int Id { get; set; } = AutoId;

        [DataMember(Name = "iconId")]
        [Required]
        [Range(1, 20)]
        public int IconId { get; set; }

        [DataMember(Name = "name")]
        [MaxLength(32)]
        public string Name { get; set; }

        [DataMember(Name = "authenticationMode")]
        [Required]
        public AuthenticationType AuthenticationMode { get; set; }

        [DataMember(Name = "loginUserName")]
        [Required]
        public string LoginUserName { get; set; }

        [DataMember(Name = "loginPassword")]
        public string LoginPassword { get; set; }

        [DataMember(Name = "loginUserNameId")]
        public int LoginUserNameId { get; set; }

        [DataMember(Name = "passwordLogin")]
        public bool PasswordLogin { get; set; }

        [DataMember(Name = "isLocalDefaultAdmin")]
        public bool IsLocalDefaultAdmin { get; set; }
    }
}
