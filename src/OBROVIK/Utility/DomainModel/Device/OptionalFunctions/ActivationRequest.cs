/*
 * Combines the target device ids with a list of ActivationInfo entries into one activationRequest
 * payload; each entry also carries its own DeviceId.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Device.OptionalFunctions
{
    [DataContract(Name = "activationRequest")]
    public sealed class ActivationRequest
    {
        [DataMember(Name = "deviceIds")]
        public string[] DeviceIds { get; set; }

        [DataMember(Name = "params")]
        public List<ActivationInfo> Params { get; set; }
    }
}
