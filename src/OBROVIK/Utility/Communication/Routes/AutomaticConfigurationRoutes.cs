/*
 * Lists the automatic configuration service's route segments as constants and offers one builder,
 * GetMainUrl, which passes a base address and MainServiceRoute to RoutHelpers.FormatRout. The
 * first group names the top-level areas. Each region below holds action routes whose first segment
 * repeats one of those area names, for example "device-settings/create" under DeviceSettingsRoute.
 * No method in this class fills the {deviceId} or {taskId} placeholders.
 */
using OBROVIK.Utility.Communication.Helpers;

namespace OBROVIK.Utility.Communication.Routes
{
    /// <summary>
    /// This class contains the route segments for ConfigurationService
    /// </summary>
    public class AutomaticConfigurationRoutes
    {
        /// <summary>
        /// Main route of the automatic configuration service
        /// </summary>
        public const string MainServiceRoute = "automatic-configuration-service";
        /// <summary>
        /// ConfigurationRoute and TemplateRoute are also the first segments of
        /// ApplyConfigurationRoute, EditConfigurationRoute, RetrieveConfigurationRoute,
        /// LoadFromFileRoute and SaveToFileRoute. Those composite routes are separate literals, so
        /// changing either value here leaves them unchanged.
        /// </summary>
        public const string ConfigurationRoute = "configuration";
        public const string TemplateRoute = "template";
        public const string TaskDefinitionRoute = "task-definition";
        public const string DeviceSettingsRoute = "device-settings";
        public const string AddressBookRoute = "address-book";
        public const string DeviceRestartRoute = "device-restart";
        public const string ApplicationManagementRoute = "application-management";
        public const string OptionalFunctionsManagementRoute = "optional-functions-management";

        public const string FirmwareUpgradeRoute = "firmware-upgrade";

        public const string TcpSendData = "tcp-send-data";

        public const string CertificateManagementRoute = "certificate-management";

        #region Device Settings
        /// <summary>
        /// Each composite route spells out its prefix as a literal rather than building it from the
        /// area constant, so renaming an area also means editing its region.
        /// </summary>
        public const string CreateNewDeviceSettingsRoute = "device-settings/create";
        public const string LoadDeviceSettingsFromDeviceRoute = "device-settings/load/{deviceId}";
        #endregion

        #region AddressBook
        public const string CreateNewAddressBookRoute = "address-book/create";
        public const string LoadAddressBookFromDeviceRoute = "address-book/load/{deviceId}";
        /// <summary>
        /// Loading an address book is keyed by device, while fetching its result is keyed by task,
        /// so the two templates take different identifiers.
        /// </summary>
        public const string GetAddressBookResult = "address-book/result/{taskId}";
        #endregion

        #region Device Restart
        public const string CreateNewDeviceRestartRoute = "device-restart/create";
        #endregion

        #region Application Management
        public const string CreateNewAppManagementRoute = "application-management/create";
        public const string UploadHypasPackage = "application-management/upload";
        #endregion

        #region Optional Functions
        public const string CreateNewOptionalFunctionsManagementRoute = "optional-functions-management/create";
        #endregion

        #region Firmware Upgrade
        public const string CreateNewFirmwareUpgrade = "firmware-upgrade/create";
        public const string UploadFirmware = "firmware-upgrade/upload";
        #endregion

        #region TCP Send Data
        public const string CreateNewTcpSendData = "tcp-send-data/create";
        public const string UploadData = "tcp-send-data/upload";
        #endregion

        #region Task Components
        public const string CreateNewTaskDefinition = "task-definition/create";
        public const string LoadFromFileRoute = "template/load";
        public const string SaveToFileRoute = "template/save";
        public const string ApplyConfigurationRoute = "configuration/submit";
        public const string EditConfigurationRoute = "configuration/edit/{taskId}";
        /// <summary>
        /// Here the placeholder sits between two fixed segments, whereas EditConfigurationRoute
        /// ends with its placeholder.
        /// </summary>
        public const string RetrieveConfigurationRoute = "configuration/{deviceId}/retrieve";
        #endregion

        public const string CreateNewCertificateSettingsRoute = "certificate-management/create";
        /// <summary>
        /// Method that gets Main URL from the address.
        /// </summary>
        /// <param name="baseAddress">Address for Controller.</param>
        /// <returns>Returns Main URL.</returns>
        public static string GetMainUrl(string baseAddress)
        {
            return RoutHelpers.FormatRout(baseAddress, MainServiceRoute);
        }
    }
}
