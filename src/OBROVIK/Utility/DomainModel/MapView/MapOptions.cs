/*
 * Display settings for a map: a name plus four switches for device image, model name, IP or host,
 * and status, matching the toggles MapInfo holds but given data contract names.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.MapView
{
    [DataContract(Name = "mapOptions")]
    public class MapOptions
    {
        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "showDeviceImage")]
        public bool ShowDeviceImage { get; set; }

        [DataMember(Name = "showModelname")]
        public bool ShowModelname { get; set; }

        [DataMember(Name = "showIpOrHost")]
        public bool ShowIpOrHost { get; set; }

        [DataMember(Name = "showStatus")]
        public bool ShowStatus { get; set; }
    }
}
