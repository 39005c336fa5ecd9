using System;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.HyPASApplications
{
    /// <summary>
    /// Identifies a HyPAS application on a device.
    /// </summary>
    [DataContract(Name = "applicationInfo")]
    public class ApplicationInfo
    {
        /// <summary>
        /// Device id
        /// </summary>
        [DataMember(Name = "deviceId")]
        public String DeviceId { get; set; }

        /// <summary>
        /// Application id
        /// </summary>
        [DataMember(Name = "applicationId")]
        public String ApplicationId { get; set; }
    }
}
