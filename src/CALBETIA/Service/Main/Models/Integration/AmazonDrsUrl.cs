/*
 * Relative paths of the integration service's resources, kept without a leading slash and grouped
 * by the service segment that starts each one.
 */
namespace CALBETIA.Service.Main.Models.Integration
{
    /// <summary>
	/// Константы Урлов АмазонДрс
	/// </summary>
	internal sealed class AmazonDrsUrl
    {
        public const string SystemSettings = "system-configuration-service/system-settings";
        public const string DeviceRegistrationStatus = "device-registration/status";
        public const string UpdateStatusRegisteredInDordalix = "device-registration/update-status-registered-in-dordalix";
        public const string UpdateStatusRegisteredInAmazon = "device-registration/update-status-registered-in-amazon";
        public const string SupportedModels = "supported-models-service/supported-only";
        public const string SupportedFirmwares = "supported-models-service/firmwaresupported-only";
        /// <summary>
        /// Both Dordalix checks go through the external integration API rather than the
        /// device-registration paths above.
        /// </summary>
        public const string IsDeviceRegisteredInDordalixInAmazonGroup = "dordalix-external-integration-api/isregistered";
        public const string IsDordalixAvailable = "dordalix-external-integration-api/is-dordalix-available";
        public const string Login = "authentication/login";
        public const string Logout = "authentication/logout";
        /// <summary>
        /// Only this path carries a token, {serialNumber}, that must be filled in before a request
        /// is made.
        /// </summary>
        public const string DrsDetailPerDevice = "device-service/devices/{serialNumber}/drs-detail";
        public const string GetFirmwarePackageUrl = "firmware-upgrade/detail";
    }
}
