using OBROVIK.Utility.Communication.Helpers;

namespace OBROVIK.Utility.Communication.Routes
{
    /// <summary>
    /// This class contains the route segments for DashboardService
    /// </summary>
    public sealed class DashboardRoutes
    {
        /// <summary>
        /// Service Base URI
        /// </summary>
        public const string ServiceBaseUri = "dashboard";
        /// <summary>
        /// Service route of TaskStatistics
        /// </summary>
        public const string GetTaskStatictics = "tasks/statistics";
        /// <summary>
        /// Service route of DeviceStatusStatistics
        /// </summary>
        public const string GetDeviceStatusStatictics = "devices/status-statistics";
        /// <summary>
        /// The route for HighestCumulativeErrorsPerDeviceHandler
        /// </summary>
        public const string GetHighestCumulativeErrorsPerDevice = "devices/highest-cumulative-errors";
        /// <summary>
        /// The route for the FewestRemainingDaysPerModelHandler
        /// </summary>
        public const string GetFewestRemainingDaysPerModel = "devices/fewest-remaining-days";
        /// <summary>
        /// The route for LowestTonerPercentagePerModel
        /// </summary>
        public const string GetLowestTonerPercentagePerModel = "devices/lowest-toner-percentage";
        /// <summary>
        /// The route for HighestDeviceCountersPerModelHandler
        /// </summary>
        public const string GetHighestDeviceCountersPerModel = "devices/highest-counters";
        /// <summary>
        /// The route for GetNotifications
        /// </summary>
        public const string GetNotifications = "notifications";

        /// <summary>
        /// The route for DashboardRoute
        /// </summary>
        /// <param name="baseUri">The base URI.</param>
        /// <param name="resourceRoute">The resource route.</param>
        /// <param name="resourceId">The resource id.</param>
        /// <returns>The Dashboard Route URI address.</returns>
        public static string DashboardRoutesHelper(string baseUri, string resourceRoute, string resourceId = null)
        {
            // Null resourceId takes FormatRout; any non-null value, including empty, takes
            // FormatRoute.
            return resourceId == null
                ? RoutHelpers.FormatRout(baseUri, resourceRoute)
                : RoutHelpers.FormatRoute(baseUri, resourceRoute, resourceId);
        }

        /// <summary>
        /// Method for generating Main URL for Dashboard
        /// </summary>
        /// <param name="baseUri">The base URI.</param>
        /// <returns>The Main Dashboard Route URI address.</returns>
        public static string GetMainUrl(string baseUri)
        {
            // The other routes in this class are relative to the URL built here.
            return RoutHelpers.FormatRout(baseUri, ServiceBaseUri);
        }
    }
}
