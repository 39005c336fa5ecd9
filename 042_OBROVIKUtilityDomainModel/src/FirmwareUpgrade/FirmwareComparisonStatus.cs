using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.FirmwareUpgrade
{
    /// <summary>
    /// Contains the firmware comparision status.
    /// </summary>
    [DataContract(Name = "firmwareComparisonStatus")]
    public enum FirmwareComparisonStatus
    {
        /// <summary>
        /// Indicates the comparison failed.
        /// </summary>
        Failed = -2,

        /// <summary>
        /// Indicates the comparison as not connected.
        /// </summary>
        NotConnected = -1,

        /// <summary>
        /// Indicates the firmware upgrade.
        /// </summary>
        Upgrade = 0,

        /// <summary>
        /// Indicates the firmware downgrade.
        /// </summary>
        Downgrade = 1,

        /// <summary>
        /// Indicates the firmware same version.
        /// </summary>
        SameVersion = 2,

        /// <summary>
        /// Indicates not supported.
        /// </summary>
        NotSupported = 3,

        /// <summary>
        /// Indicates the device has a custom firmware.
        /// </summary>
        DeviceHasCustomFirmware = 4
    }
}
