/*
 * Groups a device's download rows: the device's identity once, then a list of
 * DeviceInfoTaskResultDownload entries, each of which also carries its own identity fields
 * alongside its operation result.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace OBROVIK.Utility.DomainModel.TaskManager
{
    [DataContract(Name = "groupedOperationDetailsDownload")]
    public class GroupedOperationDetailsDownload
    {
        [DataMember(Name = "modelName")]
        public string ModelName { get; set; }

        [DataMember(Name = "serialNumber")]
        public string SerialNumber { get; set; }

        [DataMember(Name = "ipAddress")]
        public string IPAddress { get; set; }

        [DataMember(Name = "hostName")]
        public string HostName { get; set; }

        [DataMember(Name = "deviceOperation")]
        public List<DeviceInfoTaskResultDownload> DeviceOperation { get; set; }
    }
}
