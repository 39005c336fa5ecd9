/*
 * Describes a single optional-function activation for a device: the device id, the function type,
 * a key or product id, and a single-set flag. DeviceId is the only member marked Required.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.Device.OptionalsFunctions;

namespace OBROVIK.Utility.DomainModel.Device.OptionalFunctions
{
    [DataContract(Name = "activationInfo")]
    public sealed class ActivationInfo
    {
        [Required]
        [DataMember(Name = "deviceId")]
        public string DeviceId { get; set; }
        [DataMember(Name = "type")]
        public OptionalFunctionType Type { get; set; }
        [DataMember(Name = "keyOrProductId")]
        public string KeyOrProductId { get; set; }
        [DataMember(Name = "isSingleSet")]
        public bool IsSingleSet { get; set; }

        /// <summary>
        /// KeyOrProductId is left out of this text, so logging the object shows the device id, type
        /// and flag but not the key.
        /// </summary>
        public override string ToString()
        {
            return
                string.Format("ActivationInfo: device ID = {0}, type = {1}, is single set = {2}",
                    DeviceId,
                    Type,
                    IsSingleSet);
        }
    }
}
