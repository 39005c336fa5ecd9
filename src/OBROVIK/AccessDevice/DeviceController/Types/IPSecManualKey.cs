using System;

namespace OBROVIK.AccessDevice.DeviceController.Types
{
    /// <summary>
    /// Manual key settings of an IPsec rule, as the names of the device's enum values and the key
    /// texts.
    /// </summary>
    public class IPSecManualKey : BaseDeviceControllerType
    {
        public String ProtocolMode { get; set; }
        public String HashMode { get; set; }
        public String EncryptionMode { get; set; }
        public String SpiFormat { get; set; }
        public String SpiForInbound { get; set; }
        public String SpiForOutbound { get; set; }
        public String KeyFormat { get; set; }
        public String EncryptionKeyForInbound { get; set; }
        public String EncryptionKeyForOutbound { get; set; }
        public String AuthenticationKeyForInbound { get; set; }
        public String AuthenticationKeyForOutbound { get; set; }

        protected override void Init()
        {
            // These names must match the property names exactly; the settings listed here are
            // saved as they are.
            savePropertiesNames.Add("ProtocolMode");
            savePropertiesNames.Add("HashMode");
            savePropertiesNames.Add("EncryptionMode");
            savePropertiesNames.Add("SpiFormat");
            savePropertiesNames.Add("SpiForInbound");
            savePropertiesNames.Add("SpiForOutbound");
            savePropertiesNames.Add("KeyFormat");
            // The four key texts go through the password protector rather than into the plain
            // list.
            savePropertiesNamesWithPasswordProtector.Add("EncryptionKeyForInbound");
            savePropertiesNamesWithPasswordProtector.Add("EncryptionKeyForOutbound");
            savePropertiesNamesWithPasswordProtector.Add("AuthenticationKeyForInbound");
            savePropertiesNamesWithPasswordProtector.Add("AuthenticationKeyForOutbound");
        }
    }
}
