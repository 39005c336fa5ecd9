/*
 * Plain mutable holder for a device's id, model names, two fax and two color firmware strings, and
 * flags for scan extension, searchable PDF and Wi-Fi connection.
 */
namespace OBROVIK.Utility.DomainModel.DeviceSettings.Models.Properties
{
    public class DeviceSettingsPropertiesInformation
    {
        public string DeviceId { get; set; }
        public string ModelName { get; set; }
        public string BaseModelName { get; set; }
        public string FaxFirmware1 { get; set; }
        public string FaxFirmware2 { get; set; }
        public string ColorFirmware1 { get; set; }
        public string ColorFirmware2 { get; set; }
        public bool IsScanExtensionActivated { get; set; }
        public bool IsPdfSearchable { get; set; }
        public bool IsWifiConnected { get; set; }
    }
}
