/*
 * Describes the signed-in user as a data contract, either filled property by property or copied
 * from a stored User record.
 */
using System;
using OBROVIK.Utility.DomainModel.Auth.Enums;
using OBROVIK.Utility.DomainModel.Users;
using OBROVIK.Utility.DomainModel.Users.Enums;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Auth
{
    [DataContract(Name = "user")]
    public class AuthenticatedUserInformation
    {
        [DataMember(Name = "userId")]
        public int UserId { get; set; }
        [DataMember(Name = "login")]
        public string Login { get; set; }
        [DataMember(Name = "userType")]
        public AuthenticatedUserType UserType { get; set; }
        [DataMember(Name = "role")]
        public UserRoles Role { get; set; }
        [DataMember(Name = "passwordExpiration")]
        public DateTime? PasswordExpiration { get; set; }
        [DataMember(Name = "lastLogin")]
        public DateTime? LastLogin { get; set; }
        /// <summary>
        /// The wire key is EmailAddress, capitalized unlike the camel-case keys above, so clients
        /// must use that exact name.
        /// </summary>
        [DataMember(Name = "EmailAddress")]
        public string EmailAddress { get; set; }

        /// <summary>
        /// Leaves every member at its default: zero id, null strings and dates, type Unknown (enum
        /// value 0) and the role enum's zero value.
        /// </summary>
        public AuthenticatedUserInformation()
        {

        }

        /// <summary>
        /// Copies the stored user into the session shape; the type is always Obrovik here, whatever
        /// kind of account produced the record.
        /// </summary>
        public AuthenticatedUserInformation(User kdmUser)
        {
            // A null kdmUser throws NullReferenceException here, before any member is set.
            this.UserId = kdmUser.UserId;
            this.Login = kdmUser.Login;
            this.UserType = AuthenticatedUserType.Obrovik;
            this.Role = kdmUser.Role;
            this.PasswordExpiration = kdmUser.PasswordExpiration;
            this.LastLogin = kdmUser.LastLogin;
            this.EmailAddress = kdmUser.EmailAddress;
        }
    }
}
