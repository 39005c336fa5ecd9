/*
 * Flat row describing one device operation's result for download: the device's model, serial,
 * address and host name, the operation's type, status and status details, and the result as a raw
 * string; GroupedOperationDetailsDownload holds a list of these.
 */
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.Service;

namespace OBROVIK.Utility.DomainModel.TaskManager
{
    [DataContract(Name = "deviceInfoTaskResultDownload")]
    public class DeviceInfoTaskResultDownload
    {
        [DataMember(Name = "modelName")]
        public string ModelName { get; set; }

        /// <summary>
        /// Property name and wire name differ: jsonResult is serialized under the key
        /// operationResult.
        /// </summary>
        [DataMember(Name = "operationResult")]
        public string jsonResult { get; set; }
        
        [DataMember(Name = "serialNumber")]
        public string SerialNumber { get; set; }

        [DataMember(Name = "ipAddress")]
        public string IPAddress { get; set; }

        [DataMember(Name = "hostName")]
        public string HostName { get; set; }

        [DataMember(Name = "status")]
        public OperationStatus Status { get; set; }

        [DataMember(Name = "operationType")]
        public OperationType OperationType { get; set; }
        
       [DataMember(Name = "statusInfo")]
        public OperationStatusInfo StatusInfo { get; set; }
    }
}
