using OBROVIK.Utility.Communication.Helpers;

namespace OBROVIK.Utility.Communication.Routes
{
    /// <summary>
    /// This class contains the route segments for HyPASManagementService
    /// </summary>
    public class HyPASManagementRoutes
    {
        /// <summary>
        /// Defines the root URI for HyPAS Management Service
        /// </summary>
        public const string RootURI = "hypas-applications-service";
        /// <summary>
        /// Defines the path for updating hypas applications for specific device
        /// </summary>
        public const string RefreshHyPASApplications = "applications/refresh/{deviceId}";
        /// <summary>
        /// Defines the path for updating hypas applications for multiple device
        /// </summary>
        public const string RefreshHyPASApplicationsFromDevices = "applications/refresh";
        /// <summary>
        /// Defines the path for getting hypas applications for specific device
        /// </summary>
        public const string GetHyPAS = "applications/{deviceId}";
        /// <summary>
        /// Defines the path for getting hypas applications for multiple device
        /// </summary>
        public const string GetHyPASFromDevices = "applications";
        /// <summary>
        /// Defines the path for uploading package
        /// </summary>
        public const string UploadPackage = "package/upload";
        /// <summary>
        /// Defines the path for installing hypas application
        /// </summary>
        public const string InstallHyPAS = "package/install";
        /// <summary>
        /// Defines the path for upgrading hypas application
        /// </summary>
        public const string UpgradeHyPAS = "package/upgrade";
        /// <summary>
        /// Defines the path for uninstalling hypas application
        /// </summary>
        public const string UninstallHyPAS = "applications/uninstall";
        /// <summary>
        /// Defines the path for activating hypas application
        /// </summary>
        public const string ActivateHyPAS = "applications/activate";
        /// <summary>
        /// Defines the path for deactivating hypas application
        /// </summary>
        public const string DeactivateHyPAS = "applications/deactivate";
        /// <summary>
        /// Defines the path for getting supported operations of HyPAS Service
        /// </summary>
        public const string GetOperations = "operations";
        /// <summary>
        /// Defines the path for getting model of HyPAS Service
        /// </summary>
        public const string GetModel = "model";
        /// <summary>
        /// The route for getting device model Capabilities.
        /// </summary>
        public const string GetDeviceModelCapabilities = "hypas-capabilities";
        /// <summary>
        /// The route for getting HyPAS activation info.
        /// </summary>
        public const string GetHyPASActivationInfo = "activation-info";
        /// <summary>
        /// Method that gets Main URL from the address.
        /// </summary>
        /// <param name="baseAddress">Address for Controller.</param>
        /// <returns>Returns Main URL.</returns>
        public static string GetMainUrl(string baseAddress)
        {
            // Joins the base address with RootURI. The routes above are relative to the URL this
            // returns.
            return RoutHelpers.FormatRout(baseAddress, RootURI);
        }

        /// <summary>
        /// Method that gets route from the address.
        /// </summary>
        /// <param name="baseAddress">Address for Controller.</param>
        /// <param name="resourceRoute">Resource route Controller.</param>
        /// <returns>Returns Main URL.</returns>
        public static string HypasRouteHelper(string baseAddress, string resourceRoute, string resourceId = null)
        {
            // Null resourceId takes FormatRout; any non-null value, including empty, takes
            // FormatRoute.
            return resourceId == null
                ? RoutHelpers.FormatRout(baseAddress, resourceRoute)
                : RoutHelpers.FormatRoute(baseAddress, resourceRoute, resourceId);
        }
    }
}
