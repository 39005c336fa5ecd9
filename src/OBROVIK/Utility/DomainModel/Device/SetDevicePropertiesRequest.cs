/*
 * Asks for property changes on a set of devices: tags, connection parameters, or both, plus an int
 * operation code for the tags.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Device
{
    [DataContract(Name = "setDevicePropertiesRequest")]
    public class SetDevicePropertiesRequest
    {
        [DataMember(Name = "deviceIds")]
        public string[] DeviceIds { get; set; }

        [DataMember(Name = "operation")]
        public int TagsOperationType { get; set; }

        [DataMember(Name = "tags")]
        public DeviceTags Tags { get; set; }

        [DataMember(Name = "connectionParams")]
        public UpdateDeviceConnectionParams ConnectionParams { get; set; }

        /// <summary>
        /// Returns false only when Tags and ConnectionParams are both null, so one of them is
        /// enough. DeviceIds is not checked.
        /// </summary>
        public bool IsValidModel()
        { 
            if (Tags == null && ConnectionParams == null) { return false; }

            return true;
        }
    }
}
