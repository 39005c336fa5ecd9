/*
 * Data contract for a user account, with login, password, role, contact details, lock and
 * password-expiry state, and timestamps. Several contract names differ from the property names,
 * and Required marks the fields that validation demands.
 */
using System.ComponentModel.DataAnnotations;
using OBROVIK.Utility.DomainModel.Auth.Enums;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.Users.Enums;

namespace OBROVIK.Utility.DomainModel.Users
{
    [DataContract(Name = "user")]
    public class User
    {
        [Required]
        [DataMember(Name = "login")]
        public string Login { get; set; }

        [DataMember(Name = "userId")]
        public int UserId { get; set; }

        [DataMember(Name = "firstName")]
        public string FirstName { get; set; }

        [DataMember(Name = "lastName")]
        public string LastName { get; set; }

        /// <summary>
        /// Read and written as "password"; Required rejects null and, by default, an empty string.
        /// </summary>
        [Required]
        [DataMember(Name = "password")]
        public string Pass { get; set; }

        /// <summary>
        /// Role is a value type, so Required never fails on it; an omitted role stays at the enum
        /// default.
        /// </summary>
        [Required]
        [DataMember(Name = "role")]
        public UserRoles Role { get; set; }

        /// <summary>
        /// Contract name is "locked".
        /// </summary>
        [DataMember(Name = "locked")]
        public bool IsUserLocked { get; set; }

        [DataMember(Name = "passwordExpiration")]
        public DateTime? PasswordExpiration { get; set; }

        [DataMember(Name = "registrationDate")]
        public DateTime? RegistrationDate { get; set; }

        [DataMember(Name = "lastLogin")]
        public DateTime? LastLogin { get; set; }

        [DataMember(Name = "updateDate")]
        public DateTime? UpdateDate { get; set; }

        /// <summary>
        /// Unlike the other members, its contract name is capitalized, "EmailAddress".
        /// </summary>
        [Required]
        [DataMember(Name = "EmailAddress")]
        public string EmailAddress { get; set; }

        /// <summary>
        /// Has no DataMember, so the data contract serializer leaves it out.
        /// </summary>
        public int FailedLoginAttempts { get; set; }

        [DataMember(Name = "phoneNumber")]
        public string PhoneNumber { get; set; }

        [DataMember(Name = "mobileNumber")]
        public string MobileNumber { get; set; }

        [DataMember(Name = "organizationName")]
        public string OrganizationName { get; set; }

        [DataMember(Name = "description")]
        public string Description { get; set; }

        [DataMember(Name = "language")]
        public string Language { get; set; }

        [DataMember(Name = "timeZone")]
        public int TimeZone { get; set; }

        /// <summary>
        /// Contract name is "passwordExpirationStatus".
        /// </summary>
        [DataMember(Name = "passwordExpirationStatus")]
        public bool IsPasswordExpired { get; set; }

        [DataMember(Name = "passwordChangeReason")]
        public PasswordChangeReason PasswordChangeReason { get; set; }
    }
}
