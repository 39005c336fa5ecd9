/*
 * Gathers every stored part of one device: base info, connection settings, firmware, capability,
 * option units, media inputs, memory, tags, panel messages and wireless settings. It also holds
 * the registration flag and server URL. A new instance has every reference, including each list,
 * set to null, so readers must check before use.
 */
using System.Collections.Generic;

namespace OBROVIK.Utility.DomainModel.Device
{
    /// <summary>
    /// All stored properties of one device as the device page shows them.
    /// </summary>
    public class DeviceProperties
    {
        public DeviceBaseInfo BaseInfo { get; set; }

        public DeviceConnectionParams ConnectionParams { get; set; }

        public DeviceFirmware Firmware { get; set; }

        public DeviceCapability Capability { get; set; }

        /// <summary>
        /// Not initialized, so an empty list and an unloaded one both need handling.
        /// </summary>
        public List<DeviceOptionUnit> Units { get; set; }

        public List<DeviceMediaInput> MediaInputs { get; set; }

        public DeviceMemory Memory { get; set; }

        public List<string> Tags { get; set; }

        public List<string> PanelMessages { get; set; }

        public DeviceWirelessProperties WirelessProperties { get; set; }

        /// <summary>
        /// Stays false unless it is set.
        /// </summary>
        public bool IsRegistered { get; set; }

        public string RegisterationServerUrl { get; set; }
    }
}
