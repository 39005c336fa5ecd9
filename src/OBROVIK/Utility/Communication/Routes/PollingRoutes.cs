using OBROVIK.Utility.Communication.Helpers;

namespace OBROVIK.Utility.Communication.Routes
{
    /// <summary>
    /// Route set of the polling manager. Its segment has no "-service" suffix.
    /// </summary>
    public class PollingRoutes
    {
        #region variables
        /// <summary>
        /// Route for Polling service router endpoints
        /// </summary>
        public const string MainServiceRoute = "polling-manager";
        /// <summary>
        /// Bare segments; SchedulePollingTask extends the tasks segment.
        /// </summary>
        public const string Tasks = "tasks";
        public const string Settings = "settings";

        public const string SchedulePollingTask = "tasks/schedule";
        #endregion variables

        #region methods

        #region url
        /// <summary>
        /// Gets the main URL for polling routes.
        /// </summary>
        /// <param name="baseAddress">The base address for the Polling Services.</param>
        /// <returns>Returns the main URL for Polling Services.</returns>
        public static string GetMainUrl(string baseAddress)
        {
            // Joins the base address with MainServiceRoute. TaskRouteHelper expects this result as
            // its base.
            return RoutHelpers.FormatRout(baseAddress, MainServiceRoute);
        }
        #endregion


        /// <summary>
        /// Gets the polling task route from address.
        /// </summary>
        /// <param name="mainPollingManagerAddress">The main polling manager address.</param>
        /// <param name="resourceRoute">The resource route.</param>
        /// <returns>the polling task URL.</returns>
        public static string TaskRouteHelper(string mainPollingManagerAddress, string resourceRoute, string resourceId = null)
        {
            // Null resourceId takes FormatRout; any other value takes FormatRoute.
            return resourceId == null
                ? RoutHelpers.FormatRout(mainPollingManagerAddress, resourceRoute)
                : RoutHelpers.FormatRoute(mainPollingManagerAddress, resourceRoute, resourceId);
        }
        #endregion methods
    }
}
