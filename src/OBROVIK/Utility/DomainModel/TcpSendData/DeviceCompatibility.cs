/*
 * Reports, for one device, whether it is compatible, along with its model name, serial number and
 * IP address. Members are serialized under the lower-camel keys named in the attributes,
 * regardless of how the properties are cased.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.TcpSendData
{
    [DataContract]
    public class DeviceCompatibility
    {
        [DataMember(Name = "deviceId")]
        public string DeviceId { get; set; }

        [DataMember(Name = "isCompatible")]
        public bool isCompatible { get; set; }

        [DataMember(Name = "modelName")]
        public string modelName { get; set; }

        [DataMember(Name = "serialNumber")]
        public string SerialNumber { get; set; }

        [DataMember(Name = "ipAddress")]
        public string IpAddress { get; set; }

    }
}
