/*
 * Extends the filter fields of DeviceFilterInfo with the device's asset, description, discovery
 * times, network settings, location, print speed and equipment id. It also holds ImportStatus and
 * Toners from the ImportKna model. It has no logic of its own.
 */
using System;
using OBROVIK.Utility.DomainModel.Device.Filtter;
using OBROVIK.Utility.DomainModel.ImportKna;

namespace OBROVIK.Utility.DomainModel.Device
{
    /// <summary>
    /// The identity, network and import facts of one device, as its base info row holds them.
    /// </summary>
    public class DeviceBaseInfo : DeviceFilterInfo
    {
        public string AssetNumber { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// DiscoveredOn and ConnectedOn are non-nullable, so an unset value reads as
        /// DateTime.MinValue rather than null.
        /// </summary>
        public DateTime DiscoveredOn { get; set; }

        public DateTime ConnectedOn { get; set; }

        public string HostName { get; set; }

        public string IpAddress { get; set; }

        public string DefaultGateway { get; set; }

        public string MacAddress { get; set; }

        public string Mask { get; set; }

        public string OemBrandName { get; set; }

        public string SerialNumber { get; set; }

        public string SysLocation { get; set; }

        /// <summary>
        /// Nullable, unlike the two times, so an absent print speed stays distinct from 0.
        /// </summary>
        public int? PrintSpeed { get; set; }

        public string EquipmentId { get; set; }

        public Status ImportStatus { get; set; }

        public Toners Toners { get; set; }
    }
}
