using OBROVIK.Utility.Communication.Helpers;

namespace OBROVIK.Utility.Communication.Routes
{
    /// <summary>
    /// This class contains the route segments for MapViewService
    /// </summary>
    public static class MapViewRoutes
    {
        /// <summary>
        /// Defines the path for map view services
        /// </summary>
        public const string MainServiceRoute = "map-view-service";
       

        /// <summary>
        /// update main view background image URL
        /// </summary>
        public const string UploadBackgroundImage = "background";

        /// <summary>
        /// Gets the maps route.
        /// </summary>
        public const string Maps = "maps";

        /// <summary>
        /// Gets the map identifier route.
        /// </summary>
        public const string MapId = "maps/{mapId}";

        /// <summary>
        /// Gets the devices route.
        /// </summary>
        public const string Devices = "maps/{mapId}/devices";

        /// <summary>
        /// Gets the device identifier route.
        /// </summary>
        public const string DeviceId = "maps/{mapId}/devices/{deviceId}";

        /// <summary>
        /// The route for MapViews options.
        /// </summary>
        public const string Options = "maps/{mapId}/options";

        /// <summary>
        /// Method that gets Main URL from the address.
        /// </summary>
        /// <param name="baseAddress">Address for Controller.</param>
        /// <returns>Returns Main URL.</returns>
        public static string GetMainUrl(string baseAddress)
        {
            // Joins the base address with MainServiceRoute.
            return RoutHelpers.FormatRout(baseAddress, MainServiceRoute);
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
