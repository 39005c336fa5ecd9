using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
namespace OBROVIK.Utility.DomainModel.HyPASApplications
{
    /// <summary>
    /// Application info list to activate
    /// </summary>
    [DataContract(Name = "activateApplicationInfo")]
    public sealed class ActivateApplicationInfo : ApplicationInfo
    {
        /// <summary>
        /// License key
        /// </summary>
        [DataMember(Name = "licenseKey")]
        public String LicenseKey { get; set; }
        /// <summary>
        /// License type
        /// </summary>
        [DataMember(Name = "licenseType")]
        public HyPASLicenseType LicenseType { get; set; }


        /// <summary>
        /// Output the activateApplicationInfo information
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Omits LicenseKey, so logging this object does not print the key.
            return string.Format("[DeviceId=\"{0}\", ApplicationId=\"{1}\", LicenseType=\"{2}\"]", this.DeviceId, this.ApplicationId, this.LicenseType);
        }
    }
}
