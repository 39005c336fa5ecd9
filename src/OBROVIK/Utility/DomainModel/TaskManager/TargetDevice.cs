using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.TaskManager
{
    /// <summary>
    /// Represents a target device identifier.
    /// </summary>
    [DataContract(Name = "targetDevice")]
    public class TargetDevice
    {
        /// <summary>
        /// Gets or sets the serial number.
        /// </summary>
        [Required]
        [DataMember(Name = "serialNumber")]
        public string SerialNumber { get; set; }

        /// <summary>
        /// Gets or sets the model name.
        /// </summary>
        [Required]
        [DataMember(Name = "baseModelName")]
        public string BaseModelName { get; set; }
    }
}
