using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Event.EventArgsModel
{
    /// <summary>
    /// Payload raised after devices are deleted.
    /// </summary>
    [DataContract(Name = "devicesDeletedEventModel")]
    public class DevicesDeletedEventModel : ApplicationEventModel
    {
        /// <summary>
        /// gets or set list of deleted deviceIds
        /// </summary>
        [DataMember(Name = "deviceIds")]
        public List<string> DeviceIds { get; set; }

        /// <summary>
        /// gets or set count of unenrolled certificates
        /// </summary>
        [DataMember(Name = "unenrolledCertificates")]
        public int UnenrolledCertificates { get; set; }
    }
}
