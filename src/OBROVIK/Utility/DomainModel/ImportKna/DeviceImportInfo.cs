/*
 * Holds one device's data read during an import. The constructor creates empty connection
 * parameters, inputs and counters, and TonerList starts as an empty dictionary. Status and
 * ImportStatus have no setters and always return Offline and Imported.
 */
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.Device.Enums;

namespace OBROVIK.Utility.DomainModel.ImportKna
{
    public class DeviceImportInfo
    {
        /// <summary>
        /// A public field, not a property, created by its initializer before the constructor runs,
        /// so a new instance never has it null.
        /// </summary>
        public IDictionary<int, int> TonerList = new Dictionary<int, int>();

        public DeviceImportInfo()
        {
            ConnParams = new DeviceConnectionParams();
            Inputs = new List<DeviceMediaInput>();
            Counters = new DeviceCounters();
        }

        public string DeviceId { get; set; }

        public string SerialNumber { get; set; }

        public DeviceStatus Status
        {
            get { return DeviceStatus.Offline; }
        }

        public string ModelName { get; set; }

        public string BaseModelName { get; set; }

        public string AssetNumber { get; set; }

        public string IpAddress { get; set; }

        public string HostName { get; set; }

        public string MacAddress { get; set; }

        public string Description { get; set; }

        public string BrandName { get; set; }

        public string OemBrandName { get; set; }

        public string SysLocation { get; set; }

        public int? PrintSpeed { get; set; }

        public string ConvertedIp { get; set; }

        public bool IsDeleted { get; set; }

        /// <summary>
        /// The full name is needed because inside this class Status resolves to the Status
        /// property, not to the import Status type.
        /// </summary>
        public OBROVIK.Utility.DomainModel.ImportKna.Status ImportStatus
        {
            get { return OBROVIK.Utility.DomainModel.ImportKna.Status.Imported; }
        }

        public bool? IsColor { get; set; }

        public bool? SupportDuplexer { get; set; }

        public DeviceConnectionParams ConnParams { get; set; }

        public string SystemFirmware { get; set; }

        public string ScannerFirmware { get; set; }

        public string FaxFirmwarePort2 { get; set; }

        public string PanelFirmware { get; set; }

        public string NicFirmware { get; set; }

        public string EngineFirmware { get; set; }

        public string FaxSystemFirmware { get; set; }

        public int? TotalMemory { get; set; }

        public List<DeviceMediaInput> Inputs { get; set; }

        /// <summary>
        /// Unlike the three nullable colors, black is a plain int, so a level never set reads as 0
        /// rather than null.
        /// </summary>
        public int TonerLevelBlack { get; set; }

        public int? TonerLevelMagenta { get; set; }

        public int? TonerLevelCyan { get; set; }

        public int? TonerLevelYellow { get; set; }

        public DeviceCounters Counters { get; set; }

        public bool IsLocalDeviceAgent { get; set; }
    }
}
