using OBROVIK.Utility.Communication.Helpers;

namespace OBROVIK.Utility.Communication.Routes
{
    /// <summary>
    /// This class contains the route segments for FirmwareUpgradeServices
    /// </summary>
    public static class FirmwareUpgradeRoutes
    {
        /// <summary>
        /// The type of service
        /// </summary>
        public const string Type = "fwu-service";

        /// <summary>
        /// Firmware Upgrade URL
        /// </summary>
        public const string FirmwareUpgrade = "devices/upgrade";

        /// <summary>
        /// Firmware Upgrade URL
        /// </summary>
        public const string FirmwareUpgradeEdit = "devices/upgrade/tasks/{taskId}";

        /// <summary>
        /// Firmware Upgrade URL
        /// </summary>
        public const string FirmwareUpgradeByViewId = "devices/upgrade/views/{viewId}";

        /// <summary>
        /// Firmware Upgrade URL
        /// </summary>
        public const string FirmwareUpgradeByViewIdEdit = "devices/upgrade/tasks/{taskId}/views/{viewId}";

        /// <summary>
        /// Upload Devices Firmware Upgrade Zip Route.
        /// </summary>
        public const string UploadDevicesPackage = "devices/upload";

        /// <summary>
        /// Upload Views Firmware Upgrade Zip Route.
        /// </summary>
        public const string UploadViewPackage = "devices/upload/views/{viewId}";

        /// <summary>
        /// Validate Firmware Upgrade Zip Route.
        /// </summary>
        public const string ValidatePackage = "devices/validate";

        /// <summary>
        /// Gets the operations route.
        /// </summary>
        public const string GetOperations = "operations";

        /// <summary>
        /// Gets the model route.
        /// </summary>
        public const string GetModel = "model";

        /// <summary>
        /// Gets the base URL
        /// </summary>
        /// <param name="baseAddress">the prefix of url</param>
        /// <returns>returns the main url</returns>
        public static string GetMainUrl(string baseAddress)
        {
            // Joins the base address with Type. The routes above are relative to this result.
            return RoutHelpers.FormatRout(baseAddress, Type);
        }

        /// <summary>
        /// Method that gets route from the address.
        /// </summary>
        /// <param name="baseAddress">Address for Controller.</param>
        /// <param name="resourceRoute">Resource route Controller.</param>
        /// <returns>Returns Main URL.</returns>
        public static string FirmwareUpgradeRouteHelper(string baseAddress, string resourceRoute, string resourceId = null)
        {
            // Null resourceId takes FormatRout; any other value takes FormatRoute.
            return resourceId == null
                ? RoutHelpers.FormatRout(baseAddress, resourceRoute)
                : RoutHelpers.FormatRoute(baseAddress, resourceRoute, resourceId);
        }
    }
}
