/*
 * Groups all operation results for one device alongside its identity, with Required marks on the
 * id, model name and operation details.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.TaskManager
{
    [DataContract(Name = "deviceOperationsDetails")]
    public class DeviceOperationsDetails
    {
        /// <summary>
        /// Required comes from DataAnnotations and only takes effect where a validator runs; serial
        /// number and IP may be left null.
        /// </summary>
        [DataMember(Name = "deviceId")]
        [Required]
        public string DeviceId { get; set; }

        [DataMember(Name = "modelName")]
        [Required]
        public string ModelName { get; set; }

        [DataMember(Name = "serialNumber")]
        public string SerialNumber { get; set; }

        [DataMember(Name = "deviceIp")]
        public string DeviceIp { get; set; }

        [DataMember(Name = "operationDetails")]
        [Required]
        public IEnumerable<OperationResult> OperationDetails { get; set; }
    }
}
