namespace OBROVIK.AccessDevice.DeviceController
{
    /// <summary>
    /// Property ids the controllers address by name. Device values carry the ids of DeviceValue;
    /// the 109xx ids are answered by the controllers themselves.
    /// </summary>
    public partial class DeviceProperty
    {
        public const int SERIAL_NUMBER = 5012;
        public const int MFP_PRIMARY_MAC_ADDRESS = 5016;
        public const int MFP_BRAND_NAME = 5041;
        public const int MFP_GENERATION = 10993;
        public const int COUNTER_USER_SUPPORTED_TYPE = 10994;
        public const int JALROVIK_BRAVALIA_DEVICE_STATUS = 10996;
        public const int KMWS_CONTROL_MODE = 10998;
        public const int ERROR_RESULT = 10999;
        /// <summary>Flag bit added to a property id to send the property as a command over SNMP.</summary>
        public const int KMWS_COMMANDS = 0x1000000;
    }
}
