namespace OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareUpgrade.Models
{
    /// <summary>
    /// Device property ids read while building the adaptor params.
    /// </summary>
    internal enum UUID : uint
    {
        PRODUCT_SERIAL_NUMBER = 2191001,
        HW_DEVICE_RO_MAC_ADDRESS = 2191002,
        PRODUCT_SHORT_NAME = 2191003,
        SUPPORT_DEVICE_RO_NIC_FIRMWARE_VERSION = 2191004,
    }
}
