using OBROVIK.Utility.DomainModel.Device.Certificates;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Event.EventArgsModel
{
    /// <summary>
    /// Certificate event payload for enroll and unenroll changes.
    /// </summary>
    [DataContract(Name = "certificateEventModel")]
    public class CertificateEventModel : ApplicationEventModel
    {
        /// <summary>
        /// gets or set certificates enrolled or unenrolled for device
        /// </summary>
        [DataMember(Name = "deviceCertificates")]
        public Dictionary<string, List<DeviceCertificateDetails>> DeviceCertificates { get; set; }
    }
}
