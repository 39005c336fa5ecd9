/*
 * Holds a device's id and model name, two fax and two color firmware strings, and flags for scan
 * extension, searchable PDF and Wi-Fi. The two Has methods report whether either firmware slot of
 * a kind is filled.
 */
namespace OBROVIK.Utility.DomainModel.DeviceSettings.Models.Properties
{
    public class DeviceInformation
    {
        public DeviceInformation(string deviceId,
                                 string modelName,
                                 string faxFirmware1,
                                 string faxFirmware2,
                                 string colorFirmware1,
                                 string colorFirmware2,
                                 bool isScanExtensionActivated,
                                 bool isPdfSearchable,
                                 bool isWifiConnected)
        {
            DeviceId = deviceId;
            ModelName = modelName;
            FaxFirmware1 = faxFirmware1;
            FaxFirmware2 = faxFirmware2;
            ColorFirmware1 = colorFirmware1;
            ColorFirmware2 = colorFirmware2;
            IsScanExtensionActivated = isScanExtensionActivated;
            IsPdfSearchable = isPdfSearchable;
            IsWifiConnected = isWifiConnected;
        }

        public string DeviceId { get; private set; }
        public string ModelName { get; private set; }
        public string FaxFirmware1 { get; private set; }
        public string FaxFirmware2 { get; private set; }
        public string ColorFirmware1 { get; private set; }
        public string ColorFirmware2 { get; private set; }
        public bool IsScanExtensionActivated { get; private set; }

        public bool IsPdfSearchable { get; private set; }
        public bool IsWifiConnected { get; private set; }

        /// <summary>
        /// True when at least one fax firmware string is neither null nor empty: FaxFirmware1 empty
        /// and FaxFirmware2 set gives true, and both null gives false.
        /// </summary>
        public bool HasFaxFirmware()
        {
            return !string.IsNullOrEmpty(FaxFirmware1) || !string.IsNullOrEmpty(FaxFirmware2);
        }

        /// <summary>
        /// Same rule, applied to the two color firmware strings.
        /// </summary>
        public bool HasColorFirmware()
        {
            return !string.IsNullOrEmpty(ColorFirmware1) || !string.IsNullOrEmpty(ColorFirmware2);
        }
    }
}
