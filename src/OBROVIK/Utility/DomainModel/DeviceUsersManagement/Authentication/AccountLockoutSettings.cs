/*
 * Account lockout settings exchanged as a data contract; every member is nullable, so a payload
 * can leave any setting unset.
 */
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.DeviceUsersManagement.Authentication
{
    [DataContract(Name = "accountLockoutSettings")]
    public class AccountLockoutSettings
    {
        [DataMember(Name = "enable")]
        public bool? Enable { get; set; }

        /// <summary>
        /// The bounds, 1 to 10 here and 1 to 60 for Duration, are enforced only when a validation
        /// pass runs, and a null value passes them.
        /// </summary>
        [DataMember(Name = "retries"), Range(1, 10)]
        public int? Retries { get; set; }

        [DataMember(Name = "duration"), Range(1, 60)]
        public int? Duration { get; set; }

        [DataMember(Name = "target")]
        public LockoutTarget? Target { get; set; }
    }
}
