/*
 * Pairs a device id with its map position; its data contract is named addDeviceRequest, not after
 * the class.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.MapView
{
    [DataContract(Name = "addDeviceRequest")]
    public class DeviceCoordinates
    {

        [DataMember(Name = "deviceId")]
        public string DeviceId { get; set; }

        [DataMember(Name = "coordinates")]
        public Coordinates Coordinates { get; set; }
    }
}
