using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Utility.DomainModel.TaskManager
{
    /// <summary>
    /// Represents the task device status.
    /// </summary>
    [DataContract(Name = "taskDeviceStatus")]
    public class TaskDeviceStatus
    {
        /// <summary>
        /// Gets or sets the device id.
        /// </summary>
        [DataMember(Name = "deviceId")]
        public string DeviceId { get; set; }

        /// <summary>
        /// Gets or sets the model name.
        /// </summary>
        [DataMember(Name = "modelName")]
        public string ModelName { get; set; }

        /// <summary>
        /// Gets or sets the serial number.
        /// </summary>
        [DataMember(Name = "serialNumber")]
        public string SerialNumber { get; set; }
        
        /// <summary>
        /// Gets or sets the device IP.
        /// </summary>
        [DataMember(Name = "deviceIp")]
        public string DeviceIp { get; set; }
        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        [DataMember(Name = "operationProcessingStatus")]
        public OperationStatus Status { get; set; }
        /// <summary>
        /// Gets or sets the flag indicating whether the object is in-sync with existing data.
        /// flag indicator to set whether job is in retry loop means its not syncrhonized with current data. 
        /// </summary>
        [DataMember(Name = "inRetryMode")]
        public bool InRetryMode { get; set; }        
    }
}
