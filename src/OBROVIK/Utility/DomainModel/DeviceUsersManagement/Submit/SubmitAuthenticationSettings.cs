/*
 * Bundles the password policy, account lockout and device authentication settings for one submit.
 * SubmitModel passes it to SubmitAuthenticationSettingsValidator when it is present, and nothing
 * here requires any of the three parts to be set.
 */
namespace OBROVIK.Utility.DomainModel.DeviceUsersManagement.Submit
{
    using OBROVIK.Utility.DomainModel.DeviceUsersManagement.Authentication;
    using System.Runtime.Serialization;


    [DataContract(Name = "submitAuthenticationSettings")]
    public sealed class SubmitAuthenticationSettings
    {
        [DataMember(Name = "passwordPolicySettings")]
        public PasswordPolicySettings PasswordPolicySettings { get; set; }

        [DataMember(Name = "accountLockoutSettings")]
        public AccountLockoutSettings AccountLockoutSettings { get; set; }

        [DataMember(Name = "deviceAuthenticationSettings")]
        public DeviceAuthenticationSettings DeviceAuthenticationSettings { get; set; }
    }
}
