/*
 * Describes one network group by its id, name, access level and job permissions, bound from form
 * posts and serialized as a data contract. JobAuthorizationSettings starts as a fresh instance, so
 * a newly built group never holds null there.
 */
namespace OBROVIK.Utility.DomainModel.DeviceUsersManagement.Groups
{
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    using Microsoft.AspNetCore.Mvc;

    [DataContract(Name = "networkGroup")]
    public sealed class NetworkGroup
    {
        [FromForm(Name = "index")]
        [DataMember(Name = "index")]
        public int Index { get; set; }

        /// <summary>
        /// Required on a non-nullable uint is met by any value, zero included, because the property
        /// always has a value.
        /// </summary>
        [FromForm(Name = "groupId")]
        [DataMember(Name = "groupId")]
        [Required]
        public uint GroupId { get; set; }

        [FromForm(Name = "name")]
        [DataMember(Name = "name")]
        [Required]
        public string Name { get; set; }

        [FromForm(Name = "accessLevel")]
        [DataMember(Name = "accessLevel")]
        [Required]
        public AccessLevel AccessLevel { get; set; }

        [FromForm(Name = "jobAuthorizationSettings")]
        [DataMember(Name = "jobAuthorizationSettings")]
        public JobAuthorizationSettings JobAuthorizationSettings 
        {
            get
            { 
                return _jobAuthorizationSettings;
            }
            // The class is sealed, so a protected setter means only code inside this class can
            // replace the settings object. Other callers change the properties of the existing
            // instance instead.
            protected set
            {
                _jobAuthorizationSettings = value;
            }
        }

        private JobAuthorizationSettings _jobAuthorizationSettings = new JobAuthorizationSettings();
    }
}
