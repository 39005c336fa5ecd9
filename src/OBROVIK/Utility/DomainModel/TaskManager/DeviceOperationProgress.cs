/*
 * Reports how one device is progressing through an operation: its identity, processing status with
 * details, a progress value, the operation currently running and whether it is retrying.
 */
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.Service;

namespace OBROVIK.Utility.DomainModel.TaskManager
{
    [DataContract(Name = "operationProgress")]
    public class DeviceOperationProgress
    {
        [DataMember(Name = "deviceId")]
        public string DeviceId { get; set; }

        [DataMember(Name = "modelName")]
        public string ModelName { get; set; }

        [DataMember(Name = "serialNumber")]
        public string SerialNumber { get; set; }

        [DataMember(Name = "deviceIp")]
        public string DeviceIp { get; set; }

        /// <summary>
        /// Several wire names differ from the property names: Status goes out as
        /// operationProcessingStatus, Progress as deviceProcessingProgress, and DetailedStatus,
        /// which holds an OperationType, as currentOperation.
        /// </summary>
        [DataMember(Name = "operationProcessingStatus")]
        public OperationStatus Status { get; set; }
        
       [DataMember(Name = "operationStatusInfo")]
        public OperationStatusInfo StatusInfo { get; set; }

        [DataMember(Name = "deviceProcessingProgress")]
        public OperationProgress Progress { get; set; }

        [DataMember(Name = "currentOperation")]
        public OperationType DetailedStatus { get; set; }
        
        [DataMember(Name = "inRetryMode")]
        public bool InRetryMode { get; set; }
    }
}
